//排行榜用
public class RankInfo {
    public string userID;//玩家ID
    public string platform;//所属平台
    public string gameName;//游戏名字
    public string nickName;//玩家昵称
    public string pictureUrl;//玩家头像url
    
    /// <summary>
    /// Stores each argument unchanged, with no checks for null or empty strings.
    /// </summary>
    public RankInfo(string userID,string platform,string gameName,string nickName,string pictureUrl) 
    {
        this.userID = userID;
        this.platform = platform;
        this.gameName = gameName;
        this.nickName = nickName;
        this.pictureUrl = pictureUrl;
    }    
}

/// <summary>
/// Plain record of one shop product. No count is validated, and negative values are kept as given.
/// </summary>
public class ShopData {
    public int productID;
    public int rmb;
    public int buyDiamondNum;
    public int propsDiamondNum;
    public int propsTimeNum;
    public int propsBombNum;
    public int propsHandNum;
    public int propsColorNum;

    /// <summary>
    /// Leaves every field at its default of 0.
    /// </summary>
    public ShopData(){
        
    }

    /// <summary>
    /// The parameter order puts propsColorNum before propsHandNum, but the field order is the
    /// reverse, so positional callers must follow the parameter order. For example, ShopData(1, 6,
    /// 60, 0, 0, 0, 2) sets propsColorNum to 2 and leaves propsHandNum at 0.
    /// </summary>
    public ShopData(int productID,int rmb,int buyDiamondNum,int propsDiamondNum = 0,int propsTimeNum = 0,int propsBombNum = 0,int propsColorNum = 0,int propsHandNum = 0){
        this.productID = productID;
        this.rmb = rmb;
        this.buyDiamondNum = buyDiamondNum;
        this.propsDiamondNum = propsDiamondNum;
        this.propsTimeNum = propsTimeNum;
        this.propsBombNum = propsBombNum;
        this.propsHandNum = propsHandNum;
        this.propsColorNum = propsColorNum;
    }

}

public class SignInDay 
{
    public int ToolType;
    public int Number;
    
    public SignInDay(int type,int num)
    {
        this.ToolType = type;
        this.Number = num;
    }
}
