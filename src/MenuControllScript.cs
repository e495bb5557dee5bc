/*
 * Runs the status menu. On start it fills phantom, parameter and skill text from
 * PlayerStatas.mainAsset and plays an entry animation chosen by whether the player came from the
 * dungeon. It then fills level, EXP, HP and MP. The window animations are requested through
 * SendMessage, so another component on this GameObject must handle them. animationOn is the lock
 * that MenuButton checks before acting.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuControllScript : MonoBehaviour {

	public Canvas	buttonInFirst;	// ボタン一覧

	public Text	lv;	// レベル
	public Text	exp;	//経験値
	public Text hpText; //HPテキスト
	public Text mpText; // MPテキスト

	public Text phantomText; // ファントムテキスト
	public Text leftPatamText; // パタメーター左側テキスト
	public Text rightPatamText; // パタメーター右側テキスト
	public Text skillText; // スキルテキスト

	/* --- 変数 --- */

	string flagNextScene; //次に移行するシーン

	public bool animationOn { get; set; }


	void Awake () {
		this.animationOn = false;

		this.buttonInFirst.enabled = true;
		this.flagNextScene = string.Empty;
	}

    // ステータス画面に帰ってきた時は最初へ
    private IEnumerator Start()
    {
        // Set before the entry animation so button clicks are ignored; nothing in this class
        // clears it.
        this.animationOn = true;
        this.ViewAssetData();

        // ダンジョンからの遷移なら入ってきたときアニメーション処理する
        if ( SystemData.FlagInMenu_FromDungeonOn ) {
            // Cleared at once so that arriving from another menu takes the other branch; ToDungeon
            // sets it again before leaving.
            SystemData.FlagInMenu_FromDungeonOn = false;
            // Waits for the five-step black fade-out to finish before the entry animation starts.
            yield return StartCoroutine ( Effect.BlackFade ( false ) );
            SendMessage ( "GoFirstAnimationFromDungeon" );

        }
        else {
            SendMessage ( "GoFirstAnimationFromOtherMenu" );
        }

        this.lv.text = PlayerStatas.Player.lv + "";
        this.exp.text = PlayerStatas.Player.exp + " / " + PlayerStatas.Player.maxExp;
        this.hpText.text = PlayerStatas.Player.HP + " / " + PlayerStatas.Player.maxHP;
        this.mpText.text = PlayerStatas.Player.MP + " / " + PlayerStatas.Player.maxMP;
    }

    private void ViewAssetData()
    {
        this.phantomText.text = PlayerStatas.mainAsset.high.name + "\n" +
                                PlayerStatas.mainAsset.middle.name + "\n" +
                                PlayerStatas.mainAsset.low.name;
        this.leftPatamText.text = PlayerStatas.mainAsset.processTotal.fight + "\n" +
                                  PlayerStatas.mainAsset.processTotal.dream + "\n" +
                                  PlayerStatas.mainAsset.processTotal.past;
        this.rightPatamText.text = PlayerStatas.mainAsset.processTotal.patience + "\n" +
                                   PlayerStatas.mainAsset.processTotal.enlightenment + "\n" +
                                   PlayerStatas.mainAsset.processTotal.gravitation;

        // The MP cost line is added only for skills that spend MP; for example, spendMP 5 gives
        // the skill name followed by "mp -5" at size 15.
        if ( PlayerStatas.mainAsset.high.spendMP != 0 )
            this.skillText.text = PlayerStatas.mainAsset.high.skill +
                                  "\n<size=15>mp -" + PlayerStatas.mainAsset.high.spendMP + "</size>";
        else
            this.skillText.text = PlayerStatas.mainAsset.high.skill;
    }

    public IEnumerator ToDungeon()
    {
        this.animationOn = true;
        SystemData.FlagInMenu_SelectingPhantom = "HighPhantom";

        yield return StartCoroutine ( Effect.BlackFade ( true ) );
        SystemData.FlagInMenu_FromDungeonOn = true;
        // The loop below runs right after this load request in the same coroutine step and shifts
        // each stored dungeon object 100 units along -x.
        Application.LoadLevel ( "DummyDungeon" );

		/*--- ダンジョンのオブジェクトを元の位置へ戻す ---*/
		foreach ( GameObject dungeonObject in SystemData.DungeonObject )
			dungeonObject.transform.Translate ( -100.0f, 0.0f, 0.0f );

	}

	IEnumerator SimpleWait () {
		print ("nn");
		yield return new WaitForSeconds (0.01f);
	}




    public void ChangeItemListWindow()
    {
        this.flagNextScene = "Menu_Item";
        // SendMessage needs a GoNextAnimation method on some component of this GameObject, and the
        // target scene name is passed as its argument.
        SendMessage ( "GoNextAnimation", this.flagNextScene );
    }

    public void ChangePhantomListWindow()
    {
        this.flagNextScene = "Menu_Phantom";
        SendMessage ( "GoNextAnimation", this.flagNextScene );
    }

    public void ChangeAssetWindow()
    {
        this.flagNextScene = "Menu_Asset_A";
        SendMessage ( "GoNextAnimation", this.flagNextScene );
    }
}
