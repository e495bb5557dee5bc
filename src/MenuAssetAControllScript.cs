//------------------------------------------------
//MenuBのパネルIの表示の仕方を制御
//MenuのInに接続
//------------------------------------------------
using UnityEngine;

using UnityEngine.UI; ///UI用

public class MenuAssetAControllScript : MonoBehaviour {

	public Canvas buttonInFirst;
	public Text selectAssetText;
	public Text Phantoms;
	public Text leftParams;
	public Text rightParams;
	public Text skillParam;
///共通///



		public bool animationOn{get;set;}

		/// <summary>
		/// Takes the flag as a single argument so SendMessage("SetAnimationOn", bool) can reach it.
		/// animationOn starts true from Awake and blocks every button until this is called with
		/// false.
		/// </summary>
		public void SetAnimationOn(bool flag){
			animationOn = flag;
		}

		void Awake(){
			animationOn = true;
			
			buttonInFirst.enabled = true;	///表示するとどうやら消える!…マテ…それじゃ切り離すしかもう！

		}


	void Start () {
		// The first draw uses whichever asset the flag already names.
		UpdateAssetData();
	}

	/// <summary>
	/// Rebuilds every text from the asset chosen by SystemData.FlagInMenu_SelectingAsset.
	/// "MainAsset" reads PlayerStatas.mainAsset, "SubAsset" reads PlayerStatas.subAsset, and any
	/// other value keeps the freshly made Asset.
	/// </summary>
	public void UpdateAssetData(){
		Asset cloneAsset = new Asset ();

		if(SystemData.FlagInMenu_SelectingAsset == "MainAsset")
		{
			cloneAsset = PlayerStatas.mainAsset;
			selectAssetText.text = "MainAsset"; 
		}else if(SystemData.FlagInMenu_SelectingAsset == "SubAsset"){
			cloneAsset = PlayerStatas.subAsset;
			selectAssetText.text = "SubAsset"; 
			
		}
		// Phantom names are listed high, middle, low, one per line.
		Phantoms.text = cloneAsset.high.name + "\n" + cloneAsset.middle.name + "\n" + cloneAsset.low.name;
		// Each stat line reads "total (high) (middle) (low)", with the middle and low values
		// wrapped in rich-text color tags. For example, total 12, high 5, middle 4 against a base
		// of 4 and low 3 against a base of 5 gives "12 (5) (<color>4</color>)
		// (<color=#ff9>3</color>)".
		leftParams.text =  cloneAsset.processTotal.fight + " (" + cloneAsset.processHigh.fight + ") (";
		// For the middle value, equal to its base opens a bare <color> tag and below its base
		// opens #ff9.
		if(cloneAsset.processMiddle.fight == cloneAsset.middle.fight){leftParams.text += "<color>";}
		if(cloneAsset.processMiddle.fight < cloneAsset.middle.fight){leftParams.text += "<color=#ff9>";}
		leftParams.text += cloneAsset.processMiddle.fight + "</color>) (";
		if(cloneAsset.processLow.fight == cloneAsset.low.fight){leftParams.text += "<color>";}
		// For the low value, below its base opens #ff9 when nonzero and #fbb when it has dropped
		// to 0. Fight 0 against a base of 5 prints "<color=#fbb>0</color>".
		if(cloneAsset.processLow.fight < cloneAsset.low.fight){if(cloneAsset.processLow.fight != 0){leftParams.text += "<color=#ff9>";}}
		if(cloneAsset.processLow.fight < cloneAsset.low.fight){if(cloneAsset.processLow.fight == 0){leftParams.text += "<color=#fbb>";}}

		leftParams.text += cloneAsset.processLow.fight + "</color>)";

		// Fight, dream and past take three lines of leftParams. Patience, enlightenment and
		// gravitation follow the same pattern in rightParams.
		leftParams.text += "\n";
		leftParams.text += cloneAsset.processTotal.dream + " (" + cloneAsset.processHigh.dream + ") (";
		if(cloneAsset.processMiddle.dream == cloneAsset.middle.dream){leftParams.text += "<color>";}
		if(cloneAsset.processMiddle.dream < cloneAsset.middle.dream){leftParams.text += "<color=#ff9>";}
		leftParams.text += cloneAsset.processMiddle.dream + "</color>) (";
		if(cloneAsset.processLow.dream == cloneAsset.low.dream){leftParams.text += "<color>";}
		if(cloneAsset.processLow.dream < cloneAsset.low.dream){if(cloneAsset.processLow.dream != 0){leftParams.text += "<color=#ff9>";}}
		if(cloneAsset.processLow.dream < cloneAsset.low.dream){if(cloneAsset.processLow.dream == 0){leftParams.text += "<color=#fbb>";}}

		leftParams.text += cloneAsset.processLow.dream + "</color>)";

		leftParams.text += "\n";

		leftParams.text += cloneAsset.processTotal.past + " (" + cloneAsset.processHigh.past + ") (";
		if(cloneAsset.processMiddle.past == cloneAsset.middle.past){leftParams.text += "<color>";}
		if(cloneAsset.processMiddle.past < cloneAsset.middle.past){leftParams.text += "<color=#ff9>";}
		leftParams.text += cloneAsset.processMiddle.past + "</color>) (";
		if(cloneAsset.processLow.past == cloneAsset.low.past){leftParams.text += "<color>";}
		if(cloneAsset.processLow.past < cloneAsset.low.past){if(cloneAsset.processLow.past != 0){leftParams.text += "<color=#ff9>";}}
		if(cloneAsset.processLow.past < cloneAsset.low.past){if(cloneAsset.processLow.past == 0){leftParams.text += "<color=#fbb>";}}

		leftParams.text += cloneAsset.processLow.past + "</color>)";

		// Assigned with = rather than +=, so rightParams restarts on each call just as leftParams
		// does.
		rightParams.text = cloneAsset.processTotal.patience + " (" + cloneAsset.processHigh.patience + ") (";
		if(cloneAsset.processMiddle.patience == cloneAsset.middle.patience){rightParams.text += "<color>";}
		if(cloneAsset.processMiddle.patience < cloneAsset.middle.patience){rightParams.text += "<color=#ff9>";}
		rightParams.text += cloneAsset.processMiddle.patience + "</color>) (";
		if(cloneAsset.processLow.patience == cloneAsset.low.patience){rightParams.text += "<color>";}
		if(cloneAsset.processLow.patience < cloneAsset.low.patience){if(cloneAsset.processLow.patience != 0){rightParams.text += "<color=#ff9>";}}
		if(cloneAsset.processLow.patience < cloneAsset.low.patience){if(cloneAsset.processLow.patience == 0){rightParams.text += "<color=#fbb>";}}

		rightParams.text += cloneAsset.processLow.patience + "</color>)";

		rightParams.text += "\n";
		rightParams.text += cloneAsset.processTotal.enlightenment + " (" + cloneAsset.processHigh.enlightenment + ") (";
		if(cloneAsset.processMiddle.enlightenment == cloneAsset.middle.enlightenment){rightParams.text += "<color>";}
		if(cloneAsset.processMiddle.enlightenment < cloneAsset.middle.enlightenment){rightParams.text += "<color=#ff9>";}
		rightParams.text += cloneAsset.processMiddle.enlightenment + "</color>) (";
		if(cloneAsset.processLow.enlightenment == cloneAsset.low.enlightenment){rightParams.text += "<color>";}
		if(cloneAsset.processLow.enlightenment < cloneAsset.low.enlightenment){if(cloneAsset.processLow.enlightenment != 0){rightParams.text += "<color=#ff9>";}}
		if(cloneAsset.processLow.enlightenment < cloneAsset.low.enlightenment){if(cloneAsset.processLow.enlightenment == 0){rightParams.text += "<color=#fbb>";}}

		rightParams.text += cloneAsset.processLow.enlightenment + "</color>)";

		rightParams.text += "\n";

		rightParams.text += cloneAsset.processTotal.gravitation + " (" + cloneAsset.processHigh.gravitation + ") (";
		if(cloneAsset.processMiddle.gravitation == cloneAsset.middle.gravitation){rightParams.text += "<color>";}
		if(cloneAsset.processMiddle.gravitation < cloneAsset.middle.gravitation){rightParams.text += "<color=#ff9>";}
		rightParams.text += cloneAsset.processMiddle.gravitation + "</color>) (";
		if(cloneAsset.processLow.gravitation == cloneAsset.low.gravitation){rightParams.text += "<color>";}
		if(cloneAsset.processLow.gravitation < cloneAsset.low.gravitation){if(cloneAsset.processLow.gravitation != 0){rightParams.text += "<color=#ff9>";}}
		if(cloneAsset.processLow.gravitation < cloneAsset.low.gravitation){if(cloneAsset.processLow.gravitation == 0){rightParams.text += "<color=#fbb>";}}

		rightParams.text += cloneAsset.processLow.gravitation + "</color>)";

		// Only the high phantom's skill is shown. A nonzero MP cost adds a second, size-15 line
		// such as "mp -3".
		if(cloneAsset.high.spendMP != 0){
			skillParam.text = cloneAsset.high.skill + "\n<size=15>mp -" + cloneAsset.high.spendMP + "</size>";
		}else{
			skillParam.text = cloneAsset.high.skill;
		}

	}

	/// <summary>
	/// Leaves the asset page. In battle, FromAssetSetting is called on the BattleControl object
	/// before NextMenuSceneAnim is sent with "InBattle". Otherwise "Menu" is sent. No
	/// DontRequireReceiver option is passed, so Unity logs an error if nothing on this GameObject
	/// handles the message.
	/// </summary>
	public void ChangeMenuWindow (){
		if(SystemData.FlagInBattle_AssetInBattle){
			// GameObject.Find returns null when no active object has this name, so this line needs
			// the battle control object to be present.
			GameObject.Find("BattleControl").GetComponent<BattleControlScript>().FromAssetSetting();	///戦闘ループに戻る
			SendMessage("NextMenuSceneAnim", "InBattle");
		}else{
		print("なんでここに");
		SendMessage("NextMenuSceneAnim", "Menu");
		}
		
	}
	
	/// <summary>
	/// The scene name goes to a NextMenuSceneAnim handler like MenuSceneChangeAnim, which locks the
	/// buttons and loads that scene after its closing slide.
	/// </summary>
	public void ChangeAssetBWindow (){
		SendMessage("NextMenuSceneAnim", "Menu_Asset_B");
	}


}
