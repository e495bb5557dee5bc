/*
 * Shows the three phantom slots from PlayerStatas.settingPhantomParam and switches their canvases
 * to mark the slot being chosen. Each Show method writes one slot's name, skill and six stats into
 * its texts, then sets the single shared panel icon through mainCtl.ChangeSeikenImage, so the icon
 * always ends on the slot shown last. ChangeModeSelecting takes the same selection string the
 * controller stores in SystemData, flips the A and B canvases of all three slots, and then shows
 * the selected slot. mainCtl must be set before any Show method runs, since each one calls through
 * it.
 */
using UnityEngine;

using UnityEngine.UI; ///UI用
public partial class MenuAssetBPhantomView : MonoBehaviour {
//カーソル部分
	public UnityEngine.UI.Image selectHighLocator;
	public UnityEngine.UI.Image selectMiddleLocator;
	public UnityEngine.UI.Image selectLowLocator;
//settingParam部分
	public Text paramHighName;
	public Text paramHighSkill;
	public Text paramFightHigh;
	public Text paramDreamHigh;
	public Text paramPastHigh;
	public Text paramPatienceHigh;
	public Text paramEnlightenmentHigh;
	public Text paramGravitationHigh;

	public Text paramMiddleName;
	public Text paramMiddleSkill;
	public Text paramFightMiddle;
	public Text paramDreamMiddle;
	public Text paramPastMiddle;
	public Text paramPatienceMiddle;
	public Text paramEnlightenmentMiddle;
	public Text paramGravitationMiddle;

	public Text paramLowName;
	public Text paramLowSkill;
	public Text paramFightLow;
	public Text paramDreamLow;
	public Text paramPastLow;
	public Text paramPatienceLow;
	public Text paramEnlightenmentLow;
	public Text paramGravitationLow;
//見え
	public GameObject iconBornCount;
	public GameObject seikenView;

//アニメーション対象
	public GameObject seikenICanvas;	///セイケンイメージのキャンバス
	public GameObject seikenO;	///線状の回転
	public GameObject seikenPanelMask;	///ダンジョンパネルのマスク
	public GameObject seikenImage;	///ダンジョンパネルアイコン

	/// <summary>
	/// For each slot, the A stats canvas and the B skill canvas are enabled only while that slot is
	/// selected. B stats and A skill are enabled otherwise, so each slot shows exactly one of each
	/// pair.
	/// </summary>
	public Canvas paramHighA;
	public Canvas paramHighB;
	public Canvas paramHighSkillA;
	public Canvas paramHighSkillB;
	/// <summary>
	/// Notes are hidden by scaling them to zero rather than by disabling them, and are shown at
	/// scale 1 for the selected slot.
	/// </summary>
	public Image noteHighPhantom;
	public Image noteHighSkill;

	public Canvas paramMiddleA;
	public Canvas paramMiddleB;
	public Canvas paramMiddleSkillA;
	public Canvas paramMiddleSkillB;
	public Image noteMiddlePhantom;
	public Image noteMiddleSkill;

	public Canvas paramLowA;
	public Canvas paramLowB;
	public Canvas paramLowSkillA;
	public Canvas paramLowSkillB;
	public Image noteLowPhantom;
	public Image noteLowSkill;

	private MenuAssetBControllScript mainCtl;

	public void ShowHighPhantom(){
		// The icon is looked up by the phantom's name, so that name has to be a key of
		// phantomIconTextureDictionary.
		mainCtl.ChangeSeikenImage (SystemDictionaryData.phantomIconTextureDictionary[PlayerStatas.settingPhantomParam.high.name]);
		paramHighName.text = PlayerStatas.settingPhantomParam.high.name;
		paramHighSkill.text = PlayerStatas.settingPhantomParam.high.skill;
		// A nonzero MP cost adds a size-15 line under the skill, so a cost of 3 makes the text end
		// in "\n<size=15>mp -3</size>". A cost of 0 leaves the skill name alone.
		if(PlayerStatas.settingPhantomParam.high.spendMP != 0){
			paramHighSkill.text += "\n<size=15>mp -" + PlayerStatas.settingPhantomParam.high.spendMP + "</size>";
		}
		// Stats are written as plain numbers, with no color tags comparing them to a base value as
		// the asset page does.
		paramFightHigh.text = PlayerStatas.settingPhantomParam.high.fight.ToString();
		paramDreamHigh.text = PlayerStatas.settingPhantomParam.high.dream.ToString();
		paramPastHigh.text = PlayerStatas.settingPhantomParam.high.past.ToString();
		paramPatienceHigh.text = PlayerStatas.settingPhantomParam.high.patience.ToString();
		paramEnlightenmentHigh.text = PlayerStatas.settingPhantomParam.high.enlightenment.ToString();
		paramGravitationHigh.text = PlayerStatas.settingPhantomParam.high.gravitation.ToString();
	}

	public void ShowMiddlePhantom(){
		// Same steps as ShowHighPhantom for the middle slot, including replacing the shared panel
		// icon.
		mainCtl.ChangeSeikenImage (SystemDictionaryData.phantomIconTextureDictionary[PlayerStatas.settingPhantomParam.middle.name]);
		paramMiddleName.text = PlayerStatas.settingPhantomParam.middle.name;
		paramMiddleSkill.text = PlayerStatas.settingPhantomParam.middle.skill;
		if(PlayerStatas.settingPhantomParam.middle.spendMP != 0){
			paramMiddleSkill.text += "\n<size=15>mp -" + PlayerStatas.settingPhantomParam.middle.spendMP + "</size>";
		}
		paramFightMiddle.text = PlayerStatas.settingPhantomParam.middle.fight.ToString();
		paramDreamMiddle.text = PlayerStatas.settingPhantomParam.middle.dream.ToString();
		paramPastMiddle.text = PlayerStatas.settingPhantomParam.middle.past.ToString();
		paramPatienceMiddle.text = PlayerStatas.settingPhantomParam.middle.patience.ToString();
		paramEnlightenmentMiddle.text = PlayerStatas.settingPhantomParam.middle.enlightenment.ToString();
		paramGravitationMiddle.text = PlayerStatas.settingPhantomParam.middle.gravitation.ToString();
	}

	public void ShowLowPhantom(){
		mainCtl.ChangeSeikenImage (SystemDictionaryData.phantomIconTextureDictionary[PlayerStatas.settingPhantomParam.low.name]);
		paramLowName.text = PlayerStatas.settingPhantomParam.low.name;
		paramLowSkill.text = PlayerStatas.settingPhantomParam.low.skill;
		if(PlayerStatas.settingPhantomParam.low.spendMP != 0){
			paramLowSkill.text += "\n<size=15>mp -" + PlayerStatas.settingPhantomParam.low.spendMP + "</size>";
		}
		paramFightLow.text = PlayerStatas.settingPhantomParam.low.fight.ToString();
		paramDreamLow.text = PlayerStatas.settingPhantomParam.low.dream.ToString();
		paramPastLow.text = PlayerStatas.settingPhantomParam.low.past.ToString();
		paramPatienceLow.text = PlayerStatas.settingPhantomParam.low.patience.ToString();
		paramEnlightenmentLow.text = PlayerStatas.settingPhantomParam.low.enlightenment.ToString();
		paramGravitationLow.text = PlayerStatas.settingPhantomParam.low.gravitation.ToString();
	}

	/// <summary>
	/// Exactly one slot shows its A stats canvas, its B skill canvas and its notes at scale 1. The
	/// other two show B stats, A skill and zero-scale notes. The chosen slot's panel is shown
	/// again, so the icon follows the choice.
	/// </summary>
	public void ChangeModeSelecting(string flag){
		// A flag that matches none of the three cases changes no canvas and shows no slot.
		switch(flag){
		case "HighPhantom":
			paramHighA.enabled = true;
			paramHighB.enabled = false;
			paramHighSkillA.enabled = false;
			paramHighSkillB.enabled = true;
			noteHighPhantom.transform.localScale = new Vector2(1f,1f);
			noteHighSkill.transform.localScale = new Vector2(1f,1f);
			paramMiddleA.enabled = false;
			paramMiddleB.enabled = true;
			paramMiddleSkillA.enabled = true;
			paramMiddleSkillB.enabled = false;
			noteMiddlePhantom.transform.localScale = new Vector2(0f,0f);
			noteMiddleSkill.transform.localScale = new Vector2(0f,0f);
			paramLowA.enabled = false;
			paramLowB.enabled = true;
			paramLowSkillA.enabled = true;
			paramLowSkillB.enabled = false;
			noteLowPhantom.transform.localScale = new Vector2(0f,0f);
			noteLowSkill.transform.localScale = new Vector2(0f,0f);
			ShowHighPhantom();
		break;
		// The middle and low cases set the same states as the high case with the selected slot
		// moved. Their note scales are written in a different order, which gives the same result.
		case "MiddlePhantom":
			paramHighA.enabled = false;
			paramHighB.enabled = true;
			paramHighSkillA.enabled = true;
			paramHighSkillB.enabled = false;
			noteHighSkill.transform.localScale = new Vector2(0f,0f);
			noteHighPhantom.transform.localScale = new Vector2(0f,0f);
			paramMiddleA.enabled = true;
			paramMiddleB.enabled = false;
			paramMiddleSkillA.enabled = false;
			paramMiddleSkillB.enabled = true;
			noteMiddlePhantom.transform.localScale = new Vector2(1f,1f);
			noteMiddleSkill.transform.localScale = new Vector2(1f,1f);
			paramLowA.enabled = false;
			paramLowB.enabled = true;
			paramLowSkillA.enabled = true;
			paramLowSkillB.enabled = false;
			noteLowSkill.transform.localScale = new Vector2(0f,0f);
			noteLowPhantom.transform.localScale = new Vector2(0f,0f);
			ShowMiddlePhantom();
			break ;
		case "LowPhantom":
			paramHighA.enabled = false;
			paramHighB.enabled = true;
			paramHighSkillA.enabled = true;
			paramHighSkillB.enabled = false;
			noteHighSkill.transform.localScale = new Vector2(0f,0f);
			noteHighPhantom.transform.localScale = new Vector2(0f,0f);
			paramMiddleA.enabled = false;
			paramMiddleB.enabled = true;
			paramMiddleSkillA.enabled = true;
			paramMiddleSkillB.enabled = false;
			noteMiddleSkill.transform.localScale = new Vector2(0f,0f);
			noteMiddlePhantom.transform.localScale = new Vector2(0f,0f);
			paramLowA.enabled = true;
			paramLowB.enabled = false;
			paramLowSkillA.enabled = false;
			paramLowSkillB.enabled = true;
			noteLowPhantom.transform.localScale = new Vector2(1f,1f);
			noteLowSkill.transform.localScale = new Vector2(1f,1f);
			ShowLowPhantom();
			break ;
		}
	}

}
