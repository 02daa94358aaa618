/*
 * Checks features outside the main screens, on a player freshly started by the Game base
 * constructor. These are sharing, a timed bomb effect, the Inv equipment classes with their UI
 * slots, and a camera viewport fitted to two corner objects. Each wait command runs sixty frames a
 * second, so "wait 0.1" is six frames. The equipment tests build their own hero through Equip and
 * then click through Player commands.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ExtraTests : Game
{
	[Fact]
	public void ShareSendsTheScoreAndTheImage()
	{
		// Checked before any command, so loading the scene alone must already have left 0.png in
		// the new data folder.
		Assert.True(File.Exists(Application.persistentDataPath + "/0.png"));
		User.CurScore = 1234;
		Do("click share", "wait 0.1");
		Assert.Contains("share result", output.ToString());
		Assert.Contains("\"title\":\"我在消除小游戏里得了1234分，你也来试试！\"", output.ToString());
		Assert.Contains("\"image\":\"" + Application.persistentDataPath + "/0.png\"", output.ToString());
		// The share click also leaves ShowShareWarning at 1 in PlayerPrefs.
		Assert.Equal(1, PlayerPrefs.GetInt("ShowShareWarning"));
	}

	[Fact]
	public void BackBoardAnchorsAndBombEffectGoesAfterItsDelay()
	{
		Assert.Equal(Find("UI Root").transform, Find("Bg").GetComponent<UISprite>().topAnchor.target);
		GameObject effect = User.LoadGameObject("BombEffect", Find("Board").transform, Vector3.zero, Vector3.one);
		// Half a second is 30 frames: the emitter must be off by then, and the object must be gone
		// 66 frames later, after 1.1 s in all.
		Do("wait 0.5");
		Assert.False(effect.GetComponent<ParticleEmitter>().emit);
		Do("wait 0.6");
		Assert.Null(Find("BombEffect"));
	}

	GameObject hero, hand, sword;
	/// <summary>
	/// Builds a Hero with a database of a Sword (id 1, with a model) and a Shield (id 2, levels 5
	/// to 6), a weapon attachment point on a Hand child, and EquipItems holding ids. Six frames let
	/// the components start, and the InvEquipment returned is one this method never adds itself.
	/// </summary>
	InvEquipment Equip(params int[] ids)
	{
		hero = new GameObject("Hero");
		InvDatabase db = hero.AddComponent<InvDatabase>();
		sword = new GameObject("SwordModel");
		db.items.Add(new InvBaseItem { id16 = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, attachment = sword });
		db.items.Add(new InvBaseItem { id16 = 2, name = "Shield", slot = InvBaseItem.Slot.Shield, minItemLevel = 5, maxItemLevel = 6 });
		hand = new GameObject("Hand");
		hand.transform.parent = hero.transform;
		hand.AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
		hero.AddComponent<EquipItems>().itemIDs = ids;
		Do("wait 0.1");
		return hero.GetComponent<InvEquipment>();
	}

	[Fact]
	public void EquipItemsEquipsTheListedItemsAndAttachesThem()
	{
		InvEquipment eq = Equip(1, 2, 99);
		Assert.Null(hero.GetComponent<EquipItems>());
		// Id 99 is in no database, so only a logged line shows it, while ids 1 and 2 still equip.
		Assert.Contains("Can't resolve the item ID of 99", output.ToString());
		Assert.InRange(eq.GetItem(InvBaseItem.Slot.Shield).itemLevel, 5, 6);
		Assert.Equal("SwordModel", hand.transform.GetChild(0).name);
		GameObject child = hand.transform.GetChild(0).gameObject;
		// Attaching the model that is already held returns the existing child rather than a second
		// copy.
		Assert.Same(child, hand.GetComponent<InvAttachmentPoint>().Attach(sword));
		GameObject button = new GameObject("Random");
		button.AddComponent<EquipRandomItem>().equipment = eq;
		// Taking out the second item leaves the sword alone in the first database, so the random
		// pick after the weapon slot is emptied can only be the sword.
		InvDatabase.list[0].items.RemoveAt(1);
		eq.Replace(InvBaseItem.Slot.Weapon, null);
		Do("click Random");
		Assert.Equal("Sword", eq.GetItem(InvBaseItem.Slot.Weapon).baseItem.name);
	}

	[Fact]
	public void SlotsSwapTheHeldItem()
	{
		InvEquipment eq = Equip(1);
		UIEquipmentSlot weapon = new GameObject("WeaponSlot").AddComponent<UIEquipmentSlot>();
		weapon.equipment = eq;
		weapon.slot = InvBaseItem.Slot.Weapon;
		UIItemStorage bag = new GameObject("Bag").AddComponent<UIItemStorage>();
		UIStorageSlot cell = new GameObject("BagCell").AddComponent<UIStorageSlot>();
		cell.storage = bag;
		cell.slot = 2;
		// The first click takes the held weapon and the second drops it into storage cell 2.
		Do("click WeaponSlot", "click BagCell");
		Assert.Null(eq.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Equal("Sword", bag.GetItem(2).baseItem.name);
		Do("wait 0.1");
		// Six more frames take the model off the hand once the weapon slot is empty.
		Assert.Equal(0, hand.transform.childCount);
	}

	[Fact]
	public void ViewportFollowsItsCorners()
	{
		// The main camera's 540 half-height on the 1080-pixel screen makes one world unit one
		// pixel, centred at (960, 540).
		Camera main = new GameObject("Main Camera").AddComponent<Camera>();
		main.orthographicSize = 540;
		GameObject view = new GameObject("Viewport");
		Camera cam = view.AddComponent<Camera>();
		UIViewport viewport = view.AddComponent<UIViewport>();
		viewport.sourceCamera = main;
		viewport.fullSize = 2;
		viewport.topLeft = new GameObject("TopLeft").transform;
		viewport.topLeft.position = new Vector3(-480, 270, 0);
		viewport.bottomRight = new GameObject("BottomRight").transform;
		viewport.bottomRight.position = new Vector3(0, -270, 0);
		Do("wait 0.1");
		// The corners map to pixels (480, 810) and (960, 270). That gives x 480/1920 = 0.25, y
		// 270/1080 = 0.25, width 480/1920 = 0.25 and height 540/1080 = 0.5.
		Assert.Equal(new Rect(0.25f, 0.25f, 0.25f, 0.5f), cam.rect);
		Assert.Equal(1f, cam.orthographicSize);
	}
}
