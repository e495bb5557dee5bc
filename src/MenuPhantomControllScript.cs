/*
 * Shows the stat panel of one owned companion: six parameters split over two text blocks, and its
 * skill with an MP cost line. Start shows the first owned companion, matching the highlight on row
 * 0 of page 1. ClickPhantom then shows the companion at the clicked row of the current page.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPhantomControllScript : MonoBehaviour {

	bool animationOn;//メニュー画面の表裏アニメーションスイッチ
	public bool AnimationOn{get{return animationOn;}}
	public void SetAnimationOn(bool flag){animationOn = flag;}


	public Text rawLeftParams;
	public Text rawRightParams;
	public Text rawSkillParam;

	void Awake () {
		animationOn = true;
	}

	void Start () {
		UpdateRawData();
	}

	void UpdateRawData(){
		if(PlayerStatas.HavingPhantomCount() != 0){
			rawLeftParams.text = PlayerStatas.HavingPhantomGet()[0].fight + "\n"
								+PlayerStatas.HavingPhantomGet()[0].dream + "\n"
								+PlayerStatas.HavingPhantomGet()[0].past;
			rawRightParams.text = PlayerStatas.HavingPhantomGet()[0].patience + "\n"
								+PlayerStatas.HavingPhantomGet()[0].enlightenment + "\n"
								+PlayerStatas.HavingPhantomGet()[0].gravitation;
			Phantom ff = PlayerStatas.HavingPhantomGet()[0];
			// Here the cost line depends on the skill name, while ClickPhantom uses a nonzero
			// spendMP; the size tag draws the cost smaller.
			if(ff.skill == "魔矢" || ff.skill == "回復"){
				rawSkillParam.text = ff.skill + "\n<size=15>mp -"+ff.spendMP+"</size>";
			}else{
				rawSkillParam.text = ff.skill;
			}
		}else{
			rawLeftParams.text = string.Empty;
			rawRightParams.text = string.Empty;
			rawSkillParam.text = string.Empty;
		}
	}
	public void UpdateSelectData(){
	}

	//最初のメインメニュー画面に戻る
	public void ChangeSceneMenu(){
		// SendMessage calls NextMenuSceneAnim on this GameObject's components with the argument
		// Menu.
		SendMessage("NextMenuSceneAnim","Menu");
	}

	public void ClickPhantom(int num){
		// Row plus ten per earlier page: page 3, row 4 gives 24. An index past the owned count
		// clears all three texts.
		int okNum = num+(GetComponent<MenuPhantomViewList>().Page - 1)*10;
		if(PlayerStatas.HavingPhantomCount() <= okNum || PlayerStatas.HavingPhantomCount() == 0){
			print("こここんかあ");
				rawLeftParams.text = string.Empty;
				rawRightParams.text = string.Empty;
				rawSkillParam.text = string.Empty;
		}else if(PlayerStatas.HavingPhantomCount() > okNum){
			print(PlayerStatas.HavingPhantomCount() + "まじでええ"+okNum);
			Phantom tt = PlayerStatas.HavingPhantomGet()[okNum];
			rawLeftParams.text = PlayerStatas.HavingPhantomGet()[okNum].fight + "\n"
				+PlayerStatas.HavingPhantomGet()[okNum].dream + "\n"
					+PlayerStatas.HavingPhantomGet()[okNum].past;
			rawRightParams.text = PlayerStatas.HavingPhantomGet()[okNum].patience + "\n"
				+PlayerStatas.HavingPhantomGet()[okNum].enlightenment + "\n"
					+PlayerStatas.HavingPhantomGet()[okNum].gravitation;
			if(tt.spendMP != 0){
				rawSkillParam.text = tt.skill + "\n<size=15>mp -"+tt.spendMP+"</size>";

			}else{
				rawSkillParam.text = tt.skill;
			}
		}
	}
}
