//メンバ変数の設定はデフォルトを忘れないように注意　
public class Base
{
    /// <summary>
    /// Another Base this object can refer to; the constructor leaves it null.
    /// </summary>
    internal Base pointer;

    internal string name;
    internal string macroType;
    internal string comment;
    public Base()//Baseが元となるクラスのため、ここはnullまたはNoneにして、子クラスのデフォルトで上書き
    {
        pointer = null;
        name = "None";
        macroType = "None";
        comment = null;
    }
}



public class Phantom : Base
{
    internal int fight;
    internal int patience;
    internal int dream;
    internal int enlightenment;
    internal int past;
    internal int gravitation;

    internal int fate;

    internal string skill;

    internal int spendMP;

    internal bool alreadyHave;
    /// <summary>
    /// C# runs Base() before this body, so macroType ends as "Phantom" while name stays "None" and
    /// pointer and comment stay null.
    /// </summary>
    public Phantom()    //子クラスごとのデフォルト　":base()"のせいで、内容がBaseのデータで上書きされないように注意
    {
        macroType = "Phantom";
        fight = 0;
        patience = 0;
        dream = 0;
        enlightenment = 0;
        past = 0;
        gravitation = 0;

        fate = 0;
        skill = "棒立";
        spendMP = 0;

        alreadyHave = false;
    }
}



public class Using : Base
{
    internal string timeType;
    internal string effectType;
    internal int efPoint;
    internal int efTurn;
    /// <summary>
    /// Base() runs first here too, so macroType becomes "Using", timeType starts as "Moment",
    /// effectType as "HP", and both effect numbers start at 0.
    /// </summary>
    public Using()
    {
        macroType = "Using";
        timeType = "Moment";
        effectType = "HP";
        efPoint = 0;
        efTurn = 0;
    }
}
