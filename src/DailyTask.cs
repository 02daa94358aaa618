/// <summary>
/// Plain holder for a daily task's text, type, target count, reward and reward count, all set by
/// the constructor.
/// </summary>
public class DailyTask
{
	public string TaskStr;

	public string Type;

	public int TaskNum;

	public int Reward;

	public int RewardNum;

	public DailyTask(string mTaskStr, string mType, int mTaskNum, int mReward, int mRewardNum)
	{
		this.TaskStr = mTaskStr;
		this.Type = mType;
		this.TaskNum = mTaskNum;
		this.Reward = mReward;
		this.RewardNum = mRewardNum;
	}
}
