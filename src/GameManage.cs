using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's centre: start-up, screens, the board of 11 rows by 20 columns, taps, the level clock,
/// level ends, tools and tutorials.
/// </summary>
public class GameManage : MonoBehaviour
{
	public const int ROW = 11;
	public const int COLUMN = 20;
	// Seconds on the clock at the start of each level.
	public const float LEVELTIME = 120f;
	// What clearing the board is worth, less what the blocks left cost.
	public const int CLEARBONUS = 2000;
	public const int BLOCKCOST = 20;

	public GameObject PlayScreen;
	public GameObject RankScreen;
	public GameObject GamePanel;
	public UILabel scorestr;
	public bool mLevelOver;
	public float time;
	public float FingerTime;
	public float mXOffset = 72;
	public float mYOffset = 160;
	public float mUnitWidth = 80;
	public List<Vector3> MapPosList = new List<Vector3>();
	public string Channel = "1";
	public int[,] MapData = new int[ROW, COLUMN];

	Transform mUIRoot;
	Transform mBoard;
	GameObject mHelpPoint;
	Finger mFinger;
	Cost mCost;
	GameObject[,] mBlocks = new GameObject[ROW, COLUMN];
	bool mPassed;
	int mLevelStartScore;

	void Awake()
	{
		UserManage u = UserManage.GetInstance();
		u.gGameManage = this;
		u.gShareSdk = GetComponent<cn.sharesdk.unity3d.ShareSDK>();
		u.securitykey = "Cr0ssKey";
		u.gStringClass = new CsvReader("String");
		u.gStringList.Clear();
		foreach (string[] row in u.gStringClass.Rows)
		{
			u.gStringList.Add(row[1]);
		}
		u.gLevelClass = new CsvReader("Level");
		u.gLevelColorList = u.gLevelClass.GetIntList(1);
		u.gLevelScoreList = u.gLevelClass.GetIntList(2);
		u.gComboClass = new CsvReader("Combo");
		u.gComboList = u.gComboClass.GetIntList(1);
		UserData.GetInstance().ReadData();
		TeacherData.GetInstance().InitData();
		DailyTaskInfo.GetInstance().InitTaskPro();
		u.BestScore = PlayerPrefs.GetInt("BestScore", 0);
		u.getPackageInfo();
	}

	void Start()
	{
		mUIRoot = GameObject.Find("UI Root").transform;
		LoadScreen("Logo");
		GamePanel = LoadScreen("Game");
		UserManage u = UserManage.GetInstance();
		scorestr = u.FindChildWithName(GamePanel.transform, "scorestr").GetComponent<UILabel>();
		mBoard = u.FindChildWithName(GamePanel.transform, "Board");
		mHelpPoint = u.FindChildWithName(GamePanel.transform, "HelpPoint").gameObject;
		mFinger = GamePanel.GetComponentInChildren<Finger>();
		for (int row = 0; row < ROW; row++)
		{
			for (int column = 0; column < COLUMN; column++)
			{
				MapPosList.Add(new Vector3(mXOffset + column * mUnitWidth, -mYOffset - row * mUnitWidth, 0));
				GameObject cell = new GameObject("cell_" + row + "_" + column);
				cell.transform.parent = mBoard;
				cell.transform.localPosition = MapPosList[MapPosList.Count - 1];
				cell.AddComponent<BoxCollider>();
				UIEventListener.Get(cell).onClick = OnTap;
			}
		}
		UpdateAllBgScreenData();
		ShowPlayScreen();
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			LoadScreen("Exit");
		}
		if (FingerTime > 0)
		{
			FingerTime = Mathf.Max(0, FingerTime - Time.deltaTime);
			mFinger.SetTime(FingerTime);
		}
	}

	GameObject LoadScreen(string name)
	{
		return UserManage.GetInstance().LoadGameObject(name, mUIRoot, Vector3.zero, Vector3.one);
	}

	public void ShowToast(int index)
	{
		Debug.Log("toast " + index + ": " + UserManage.GetInstance().gStringList[index]);
		LoadScreen("Toast").GetComponentInChildren<Translate>().SetIndex(index);
	}

	/// <summary>
	/// No level runs behind the play screen.
	/// </summary>
	public void ShowPlayScreen()
	{
		mLevelOver = true;
		ClearMap();
		PlayScreen = LoadScreen("PlayScreen");
	}

	public void UpdatePlayScreenState()
	{
		if (PlayScreen != null)
		{
			PlayScreen.GetComponent<PlayScreen>().UpdatePlayScreen();
		}
	}

	public void PauseGame()
	{
		LoadScreen("Pause");
	}

	public void ShowAboutScreen()
	{
		LoadScreen("About");
	}

	public void ShowSignInScreen()
	{
		LoadScreen("SignIn");
	}

	public void ShowTaskScreen()
	{
		LoadScreen("Task");
	}

	public void ShowRankScreen()
	{
		RankScreen = LoadScreen("Rank");
	}

	public void ShowWarningGameScreen()
	{
		LoadScreen("Warning");
	}

	public void ShowShopScreen()
	{
		LoadScreen("Shop");
	}

	public void ShowGiftShopScreen()
	{
		LoadScreen("GiftShop");
	}

	public void ShowGameOver1Screen()
	{
		LoadScreen("GameOver1");
	}

	/// <summary>
	/// The score pop-up flies from pos on the game panel to the score label.
	/// </summary>
	public void LoadAddScoreEffect(Vector3 pos, int score)
	{
		GameObject obj = UserManage.GetInstance().LoadGameObject("AddScore", GamePanel.transform, pos, Vector3.one);
		obj.GetComponent<UILabel>().text = "+" + score;
	}

	/// <summary>
	/// A new game from level 1; the first one runs the play tutorial.
	/// </summary>
	public void StartPlay()
	{
		UserManage.GetInstance().CurScore = 0;
		UserManage.GetInstance().gCurLevel = 0;
		UserManage.GetInstance().gGameOver = false;
		StartLevel();
		if (TeacherData.GetInstance().PlayTeachOver == 0)
		{
			UserManage.GetInstance().TeachPlayFlag = true;
			UserManage.GetInstance().TeachTouchTimes = 0;
			TeacherManage.GetInstance().CreateTeacher();
			AddAllTeachPlayer();
		}
	}

	public void RestartGame()
	{
		StartPlay();
	}

	public void RestartThisLevel()
	{
		Time.timeScale = 1;
		UserManage.GetInstance().CurScore = mLevelStartScore;
		StartLevel();
	}

	/// <summary>
	/// Fills the board with the level's colours, a quarter of the cells left empty.
	/// </summary>
	void StartLevel()
	{
		UserManage u = UserManage.GetInstance();
		CancelInvoke();
		mLevelOver = false;
		mPassed = false;
		mLevelStartScore = u.CurScore;
		time = LEVELTIME;
		for (int row = 0; row < ROW; row++)
		{
			for (int column = 0; column < COLUMN; column++)
			{
				MapData[row, column] = Random.Range(0, 4) == 0 ? 0 : Random.Range(1, u.gLevelColorList[u.gCurLevel] + 1);
			}
		}
		DrawMap();
		ResetTools();
		UpdateAllBgScreenData();
		LoadScreen("MiddleLevel");
		LoadScreen("MiddleTargetScore");
		StartRepeating();
		ShowToolTeach();
	}

	/// <summary>
	/// Makes the blocks anew from MapData; each flies in from above to its cell.
	/// </summary>
	void DrawMap()
	{
		ClearMap();
		for (int row = 0; row < ROW; row++)
		{
			for (int column = 0; column < COLUMN; column++)
			{
				if (MapData[row, column] == 0)
				{
					continue;
				}
				Vector3 pos = MapPosList[row * COLUMN + column];
				GameObject block = UserManage.GetInstance().LoadGameObject("Block", mBoard, pos + new Vector3(0, 1200, 0), Vector3.one);
				block.name = "block_" + row + "_" + column;
				block.GetComponent<UISprite>().spriteName = "ten_bk_" + MapData[row, column];
				block.GetComponent<Move>().ToPos = pos;
				UIEventListener.Get(block).onClick = OnTap;
				mBlocks[row, column] = block;
			}
		}
	}

	void ClearMap()
	{
		foreach (GameObject block in mBlocks)
		{
			if (block != null)
			{
				Destroy(block);
			}
		}
		System.Array.Clear(mBlocks, 0, mBlocks.Length);
	}

	void ClearBlock(int row, int column)
	{
		MapData[row, column] = 0;
		Destroy(mBlocks[row, column]);
		mBlocks[row, column] = null;
	}

	/// <summary>
	/// The nearest block in each of the four directions from an empty cell, as row*COLUMN+column.
	/// </summary>
	List<int> CrossBlocks(int row, int column)
	{
		List<int> found = new List<int>();
		int[] dr = { -1, 1, 0, 0 };
		int[] dc = { 0, 0, -1, 1 };
		for (int d = 0; d < 4; d++)
		{
			for (int r = row + dr[d], c = column + dc[d]; r >= 0 && r < ROW && c >= 0 && c < COLUMN; r += dr[d], c += dc[d])
			{
				if (MapData[r, c] != 0)
				{
					found.Add(r * COLUMN + c);
					break;
				}
			}
		}
		return found;
	}

	/// <summary>
	/// The blocks a tap on an empty cell clears: those whose colour its cross finds twice or more.
	/// </summary>
	List<int> ClearableBlocks(int row, int column)
	{
		List<int> cross = CrossBlocks(row, column);
		return cross.FindAll(a => cross.FindAll(b => MapData[b / COLUMN, b % COLUMN] == MapData[a / COLUMN, a % COLUMN]).Count >= 2);
	}

	void OnTap(GameObject go)
	{
		string[] parts = go.name.Split('_');
		int row = int.Parse(parts[1]);
		int column = int.Parse(parts[2]);
		UserManage u = UserManage.GetInstance();
		if (mLevelOver)
		{
			return;
		}
		if (MapData[row, column] != 0)
		{
			if (u.BombTool)
			{
				UseBomb(row, column);
			}
			return;
		}
		List<int> clear = ClearableBlocks(row, column);
		if (clear.Count == 0)
		{
			return;
		}
		foreach (int i in clear)
		{
			DailyTaskInfo.GetInstance().AddProgress(MapData[i / COLUMN, i % COLUMN], 1);
			ClearBlock(i / COLUMN, i % COLUMN);
		}
		int score = u.gComboList[clear.Count];
		u.CurScore += score;
		LoadAddScoreEffect(MapPosList[row * COLUMN + column], score);
		u.mSoundManage.PlaySound(1, "button");
		if (!mPassed && u.CurScore >= u.gLevelScoreList[u.gCurLevel])
		{
			mPassed = true;
			LoadScreen("PassToNextLevel");
		}
		JudgeGame();
	}

	/// <summary>
	/// Blows up the block and its eight neighbours; a bomb is charged, else 6 coins.
	/// </summary>
	void UseBomb(int row, int column)
	{
		UserManage u = UserManage.GetInstance();
		if (UserData.GetInstance().ToolBomb > 0)
		{
			UserData.GetInstance().SetToolBomb(UserData.GetInstance().ToolBomb - 1);
			u.gNetController.PostUseTool(3, 1);
		}
		else
		{
			UserData.GetInstance().SetMoney(UserData.GetInstance().Money - 6);
			u.gNetController.PostUseTool(1, 6);
		}
		DailyTaskInfo.GetInstance().AddProgress(1, 3);
		u.UpdateAllToolNumberString();
		u.LoadGameObject("BombEffect", mBoard, MapPosList[row * COLUMN + column], Vector3.one);
		for (int r = Mathf.Max(0, row - 1); r <= Mathf.Min(ROW - 1, row + 1); r++)
		{
			for (int c = Mathf.Max(0, column - 1); c <= Mathf.Min(COLUMN - 1, column + 1); c++)
			{
				if (MapData[r, c] != 0)
				{
					ClearBlock(r, c);
				}
			}
		}
		u.BombTool = false;
		GameObject bomb = GameObject.Find("Bomb");
		bomb.GetComponent<TweenScale>().enabled = false;
		bomb.transform.localScale = Vector3.one;
		JudgeGame();
	}

	/// <summary>
	/// An empty cell whose tap clears blocks, as row*COLUMN+column, or -1 when none is left.
	/// </summary>
	int FindMove()
	{
		for (int i = 0; i < ROW * COLUMN; i++)
		{
			if (MapData[i / COLUMN, i % COLUMN] == 0 && ClearableBlocks(i / COLUMN, i % COLUMN).Count > 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Ends the level when no move is left; with the finger tool on, points at a move.
	/// </summary>
	public void JudgeGame()
	{
		int move = FindMove();
		if (move < 0)
		{
			StopHelpPoint();
			LevelOver();
			return;
		}
		if (UserManage.GetInstance().HandTool)
		{
			mHelpPoint.SetActive(true);
			mHelpPoint.transform.localPosition = MapPosList[move];
		}
	}

	public void StopHelpPoint()
	{
		mHelpPoint.SetActive(false);
	}

	public void StartRepeating()
	{
		if (!mLevelOver && !IsInvoking("TimeDown"))
		{
			InvokeRepeating("TimeDown", 1f, 1f);
		}
	}

	void TimeDown()
	{
		time -= 1;
		UpdateAllBgScreenData();
		if (time <= 0)
		{
			time = 0;
			LevelOver();
		}
	}

	/// <summary>
	/// The Cost panel shows the blocks left and their cost; the bonus left is paid when it goes,
	/// then the score meets the target or the game is over.
	/// </summary>
	void LevelOver()
	{
		if (mLevelOver)
		{
			return;
		}
		mLevelOver = true;
		CancelInvoke();
		int left = 0;
		foreach (int n in MapData)
		{
			if (n != 0)
			{
				left++;
			}
		}
		UserManage.GetInstance().gCostReward = Mathf.Max(0, CLEARBONUS - left * BLOCKCOST);
		mCost = LoadScreen("Cost").GetComponent<Cost>();
		mCost.UpdateContent(left.ToString(), (left * BLOCKCOST).ToString());
		Invoke("EndCost", 1f);
		Invoke("CheckLevel", 4f);
	}

	void EndCost()
	{
		mCost.EndCost();
	}

	void CheckLevel()
	{
		UserManage u = UserManage.GetInstance();
		if (u.CurScore >= u.gLevelScoreList[u.gCurLevel] && u.gCurLevel + 1 < u.gLevelScoreList.Count)
		{
			u.gCurLevel++;
			StartLevel();
		}
		else
		{
			u.gGameOver = true;
			LoadScreen("GameOver");
		}
	}

	/// <summary>
	/// Refreshes the game panel's labels from the data.
	/// </summary>
	public void UpdateAllBgScreenData()
	{
		UserManage u = UserManage.GetInstance();
		Transform panel = GamePanel.transform;
		u.FindChildWithName(panel, "timestr").GetComponent<UILabel>().text = ((int)time).ToString();
		u.FindChildWithName(panel, "levelstr").GetComponent<UILabel>().text = (u.gCurLevel + 1).ToString();
		u.FindChildWithName(panel, "targetstr").GetComponent<UILabel>().text = u.gLevelScoreList[u.gCurLevel].ToString();
		u.UpdateAllToolNumberString();
	}

	/// <summary>
	/// A level starts with the four tool buttons usable again; their waits from the board before
	/// (the overlay, the finger hint) end.
	/// </summary>
	void ResetTools()
	{
		UserManage u = UserManage.GetInstance();
		foreach (string name in TeachTools)
		{
			Transform tool = u.FindChildWithName(GamePanel.transform, name);
			tool.GetComponent<ButtonController>().StopAllCoroutines();
			tool.GetComponent<BoxCollider>().enabled = true;
			tool.FindChild("disable").gameObject.SetActive(false);
		}
		u.HandTool = false;
		FingerTime = 0;
		mFinger.SetTime(0);
		StopHelpPoint();
	}

	public void StoreGameData()
	{
		StoreData s = StoreData.GetInstance();
		System.Array.Copy(MapData, s.MapDateStore, MapData.Length);
		s.time = time;
		s.score = UserManage.GetInstance().CurScore;
		s.level = UserManage.GetInstance().gCurLevel;
		s.HasData = true;
	}

	public void ResumeGame()
	{
		StoreData s = StoreData.GetInstance();
		UserManage u = UserManage.GetInstance();
		System.Array.Copy(s.MapDateStore, MapData, MapData.Length);
		time = s.time;
		u.CurScore = s.score;
		mLevelStartScore = s.score;
		u.gCurLevel = s.level;
		u.gGameOver = false;
		s.HasData = false;
		mLevelOver = false;
		DrawMap();
		ResetTools();
		UpdateAllBgScreenData();
		StartRepeating();
	}

	/// <summary>
	/// Takes one colour that is on the board out of it and redraws the board.
	/// </summary>
	public void DecColorAndResetMapData()
	{
		List<int> colors = new List<int>();
		foreach (int n in MapData)
		{
			if (n != 0 && !colors.Contains(n))
			{
				colors.Add(n);
			}
		}
		if (colors.Count == 0)
		{
			return;
		}
		int color = colors[Random.Range(0, colors.Count)];
		for (int row = 0; row < ROW; row++)
		{
			for (int column = 0; column < COLUMN; column++)
			{
				if (MapData[row, column] == color)
				{
					MapData[row, column] = 0;
				}
			}
		}
		DrawMap();
		JudgeGame();
	}

	/// <summary>
	/// Play tutorial: copies the cross around a move onto the overlay, with the cell to tap.
	/// </summary>
	public void AddAllTeachPlayer()
	{
		Teacher teacher = TeacherManage.GetInstance().mTeacher;
		int move = FindMove();
		foreach (int i in CrossBlocks(move / COLUMN, move % COLUMN))
		{
			teacher.AddDisplayObj(mBlocks[i / COLUMN, i % COLUMN]);
		}
		GameObject light = new GameObject("HightLight");
		light.AddComponent<UISprite>().spriteName = "ten_bk_0";
		light.AddComponent<BoxCollider>();
		light.AddComponent<TeacherHightLight>();
		teacher.AddDisplayObjWithOutInstantiate(light, MapPosList[move], Vector3.one);
		teacher.SetHandPos(MapPosList[move]);
		teacher.SetHelpStr(38);
	}

	/// <summary>
	/// The play tutorial is over: saved, and the clock runs.
	/// </summary>
	public void teachTime()
	{
		UserManage.GetInstance().TeachPlayFlag = false;
		TeacherData.GetInstance().PlayTeachOver = 1;
		PlayerPrefs.SetInt("PlayTeachOver", 1);
		StartRepeating();
	}

	/// <summary>
	/// The tools in tutorial order, with their TeacherData keys.
	/// </summary>
	static readonly string[] TeachTools = { "CutColor", "Time", "Bomb", "Finger" };

	int TeachOver(int step)
	{
		TeacherData t = TeacherData.GetInstance();
		int[] over = { t.CutColorTeachOver, t.TimeTeachOver, t.BombTeachOver, t.FingerTeachOver };
		return over[step - 1];
	}

	/// <summary>
	/// From the second level on, the next tool not yet taught gets its tutorial, once.
	/// </summary>
	void ShowToolTeach()
	{
		UserManage u = UserManage.GetInstance();
		while (u.gTeachStep <= TeachTools.Length && TeachOver(u.gTeachStep) == 1)
		{
			u.gTeachStep++;
		}
		if (u.gCurLevel == 0 || u.gTeachStep > TeachTools.Length || TeacherManage.GetInstance().mTeacher != null)
		{
			return;
		}
		GameObject button = GameObject.Find(TeachTools[u.gTeachStep - 1]);
		Teacher teacher = TeacherManage.GetInstance().CreateTeacher();
		teacher.AddTouchObj(button);
		teacher.SetHandPos(button.transform.localPosition);
		teacher.SetHelpStr(39 + u.gTeachStep);
	}

	/// <summary>
	/// The tool tutorial's tap has run: saved, and the next step.
	/// </summary>
	public void ManageTeachFunc()
	{
		UserManage u = UserManage.GetInstance();
		string key = TeachTools[u.gTeachStep - 1] + "TeachOver";
		PlayerPrefs.SetInt(key, 1);
		TeacherData.GetInstance().InitData();
		u.gTeachStep++;
	}
}
