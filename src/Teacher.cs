/*
 * Drives a tutorial overlay. It places objects under its own widget so they show on the overlay,
 * and it makes a tappable copy of one button that runs the original's handler. A pointer hand and
 * a help label are positioned near a given point, with the label kept inside an adjustable
 * rectangle. The game manager's invoked calls are cancelled in Start and restarted in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

public class Teacher : MonoBehaviour
{
	private GameObject TouchObject;

	public UIWidget widget;

	public Transform Hand;

	public Translate Helpstr;

	private Transform uiroot;

	/// <summary>
	/// The overlay owns these objects, and ClearObjects destroys every one of them, including the
	/// originals reparented by AddDisplayObjWithOutInstantiate.
	/// </summary>
	private List<GameObject> OnlyDisplayObjList = new List<GameObject>();

	/// <summary>
	/// These are the bounds for the help label's position, in local units; SetRect replaces them.
	/// </summary>
	private float minx = 382f;

	private float maxx = 1381f;

	private float maxy = -213f;

	private float miny = -931f;

	public void AddDisplayObj(GameObject obj)
	{
		GameObject copy = (GameObject)Instantiate(obj);
		copy.transform.parent = this.widget.transform;
		copy.transform.localScale = obj.transform.localScale;
		copy.transform.localPosition = obj.transform.localPosition;
		this.OnlyDisplayObjList.Add(copy);
	}

	public void AddDisplayObjWithOutInstantiate(GameObject obj, Vector3 localpos, Vector3 localscal)
	{
		obj.transform.parent = this.widget.transform;
		obj.transform.localScale = localscal;
		obj.transform.localPosition = localpos;
		this.OnlyDisplayObjList.Add(obj);
	}

	public void AddTouchObj(GameObject obj)
	{
		// Only one touch copy exists at a time. The copy's ButtonController is swapped for a
		// TeacherButton that calls the original's OnClick, so obj itself must carry a
		// ButtonController.
		if (this.TouchObject != null)
		{
			Destroy(this.TouchObject);
		}
		GameObject copy = (GameObject)Instantiate(obj);
		this.TouchObject = copy;
		Destroy(copy.GetComponentInChildren<ButtonController>());
		TeacherButton teacherButton = copy.AddComponent<TeacherButton>();
		teacherButton.del = obj.GetComponent<ButtonController>().OnClick;
		copy.name = obj.name;
		copy.transform.parent = this.widget.transform;
		// The copy keeps the original's position and scale, shifted 2 units lower on z.
		copy.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, obj.transform.localPosition.z - 2f);
		copy.transform.localScale = obj.transform.localScale;
	}

	private void Awake()
	{
		this.uiroot = GameObject.Find("UI Root").transform;
	}

	public void ClearObjects()
	{
		foreach (GameObject displayObj in this.OnlyDisplayObjList)
		{
			Destroy(displayObj);
		}
		if (this.TouchObject != null)
		{
			Destroy(this.TouchObject);
		}
		this.OnlyDisplayObjList.Clear();
	}

	public void HideHand()
	{
		this.Hand.gameObject.SetActive(false);
	}

	private void OnDestroy()
	{
		UserManage.GetInstance().gGameManage.StartRepeating();
	}

	public void SetHandPos(Vector3 pos)
	{
		// While the hand is hidden, neither the hand nor the help label moves.
		if (!this.Hand.gameObject.activeSelf)
		{
			return;
		}
		this.Hand.localPosition = new Vector3(pos.x - 50f, pos.y - 80f, pos.z);
		float x = pos.x;
		float y = pos.y;
		if (x < this.minx)
		{
			x = this.minx;
		}
		if (x > this.maxx)
		{
			x = this.maxx;
		}
		if (y < this.miny)
		{
			y = this.miny;
		}
		if (y > this.maxy)
		{
			y = this.maxy;
		}
		// The label goes 250 below the clamped point, or 250 above it when below would pass miny.
		// Example with the default bounds: pos (500, -800) gives -1050 < -931, so the label goes
		// to (500, -550). Pos (2000, -100) clamps to (1381, -213), so the label goes to (1381,
		// -463).
		if (y - 250f < this.miny)
		{
			this.Helpstr.transform.parent.transform.localPosition = new Vector3(x, y + 250f, pos.z);
			return;
		}
		this.Helpstr.transform.parent.transform.localPosition = new Vector3(x, y - 250f, pos.z);
	}

	public void SetHelpStr(int id)
	{
		this.Helpstr.SetIndex(id);
	}

	public void SetHelpStr(int id, Vector3 pos)
	{
		this.Helpstr.SetIndex(id);
		this.Helpstr.transform.parent.transform.localPosition = pos;
	}

	/// <summary>
	/// The arguments are left, right, top and bottom, so top sets maxy and bottom sets miny.
	/// </summary>
	public void SetRect(float xl, float xr, float yt, float yb)
	{
		this.minx = xl;
		this.maxx = xr;
		this.miny = yb;
		this.maxy = yt;
	}

	public void SetWidgetConfig(UIWidget outwidget)
	{
		// This relies on uiroot being set in Awake, and then copies the pivot and each anchor's
		// relative and absolute values from outwidget.
		this.widget.SetAnchor(this.uiroot);
		this.widget.pivot = outwidget.pivot;
		this.widget.topAnchor.relative = outwidget.topAnchor.relative;
		this.widget.bottomAnchor.relative = outwidget.bottomAnchor.relative;
		this.widget.leftAnchor.relative = outwidget.leftAnchor.relative;
		this.widget.rightAnchor.relative = outwidget.rightAnchor.relative;
		this.widget.topAnchor.absolute = outwidget.topAnchor.absolute;
		this.widget.bottomAnchor.absolute = outwidget.bottomAnchor.absolute;
		this.widget.leftAnchor.absolute = outwidget.leftAnchor.absolute;
		this.widget.rightAnchor.absolute = outwidget.rightAnchor.absolute;
	}

	private void Start()
	{
		UserManage.GetInstance().gGameManage.CancelInvoke();
	}

	private void Update()
	{
	}
}
