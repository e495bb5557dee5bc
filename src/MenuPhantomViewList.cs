/*
 * Lists owned companions ten per page, up to page 99, and marks those equipped in any of the six
 * slots of mainAsset and subAsset. It also sorts and drops companions. unEditTarget mirrors the
 * six slot indices for MenuPhantomButton, which refuses to sort or drop an equipped index. Sorting
 * and dropping rewrite the slot indices so each still points at the same companion. They then
 * refresh the mirror and redraw the list, and a drop also updates the stat panel.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MenuPhantomViewList : MonoBehaviour {

	public Text[] phantomTexts;//キャラの名前表示用のText
	public Text[] equipTexts;
	public Text dummyText;//使用しない

	public Image[] selectImages;//選んでる場所を光らせる用
	private int cursorPos;
	public int CursorPos{get{return cursorPos;}}

	public Text pageText;
	public Text dropIcon;

	private int page = 1;
	public int Page{get{return page;}}

	/// <summary>
	/// Order is high, middle, low of mainAsset, then of subAsset; -1 marks an empty slot, which no
	/// row index can equal.
	/// </summary>
	private int[] unEditTarget = new int[]{-1,-1,-1,-1,-1,-1};
	public int[] UnEditTarget{get{return unEditTarget;}}

	void Awake () {
		foreach(Text tt in phantomTexts){
			tt.text = string.Empty;
		}
		foreach(Text tt in equipTexts){
			tt.enabled = false;
		}
		foreach(Image ii in selectImages){
			ii.enabled = false;
		}
	}
	
	void Start () {
		unEditTarget[0] = PlayerStatas.mainAsset.targetNumHigh;
		unEditTarget[1] = PlayerStatas.mainAsset.targetNumMiddle;
		unEditTarget[2] = PlayerStatas.mainAsset.targetNumLow;
		unEditTarget[3] = PlayerStatas.subAsset.targetNumHigh;
		unEditTarget[4] = PlayerStatas.subAsset.targetNumMiddle;
		unEditTarget[5] = PlayerStatas.subAsset.targetNumLow;
		// Row 0 starts highlighted, matching cursorPos's default of 0.
		selectImages[0].enabled = true;
		UpdatePhantomListView();
	}

	void UpdatePhantomListView(){
		pageText.text = page + "";
		for(int i=0;i<10;i++){
			int num = i + (page - 1)*10;
			if(num < PlayerStatas.HavingPhantomCount()){
				phantomTexts[i].text = PlayerStatas.HavingPhantomGet()[num].name;
			}else{
				phantomTexts[i].text = string.Empty;
			}
		}
		//装備中はいろを教える
		int[] equipTargets = new int[]{PlayerStatas.mainAsset.targetNumHigh,PlayerStatas.mainAsset.targetNumMiddle,PlayerStatas.mainAsset.targetNumLow,
							PlayerStatas.subAsset.targetNumHigh,PlayerStatas.subAsset.targetNumMiddle,PlayerStatas.subAsset.targetNumLow};
		// Every row is reset to white with its marker hidden first, so marks from the previous
		// page don't carry over.
		foreach(Text ph in phantomTexts){
			ph.color = Color.white;
		}
		foreach(Text ph in equipTexts){
			ph.color = Color.white;
			ph.enabled = false;
		}
		// Rows whose index equals a slot index show their marker, and both texts are greyed to 0.7
		// below.
		for(int p=0;p<10;p++){
			int realNum = p + (page - 1)*10;
			foreach(int q in equipTargets){
				if(realNum == q){
					equipTexts[p].enabled = true;
				}
			}
		}
		for(int i=0;i<10;i++){
			int realNum = i + (page - 1)*10;
			foreach(int j in equipTargets){
				if(realNum == j){
					phantomTexts[i].color = new Color(0.7f,0.7f,0.7f,1);
					equipTexts[i].color = new Color(0.7f,0.7f,0.7f,1);
				}		
			}
		}
	}

	public void ClickPhantom(int num){
		cursorPos = num;
		print("おかしいなああああ"+num);
		foreach(Image ii in selectImages){
			ii.enabled = false;
		}
		selectImages[num].enabled = true;
	}
	/// <summary>
	/// Puts the owned companions into the order of the item table, row 0. Each slot's index follows
	/// its companion, as DropPhantom keeps them.
	/// </summary>
	public void SortPhantom(){
		print("あれえええええ");
		List<Phantom> having = PlayerStatas.HavingPhantomGet();
		System.Func<string, int> tableOrder = (name) => {
			// The first column of row 0 with this name wins; names missing from the table get
			// MaxValue and sort to the end.
			for(int i=0;i<ItemListData.MaxValue;i++){
				if(ItemListData.Item[0,i].pointer.name == name)return i;
			}
			return ItemListData.MaxValue;
		};
		// order[new index] is the old index; the sort is stable, so equal names keep their order.
		int[] order = Enumerable.Range(0, having.Count).OrderBy(i => tableOrder(having[i].name)).ToArray();
		List<Phantom> sorted = order.Select(i => having[i]).ToList();
		having.Clear();
		having.AddRange(sorted);

		// Maps an old index to its new one: with order [2,0,1], old index 0 now sits at new index
		// 1; -1 stays -1.
		System.Func<int, int> follow = (old) => old == -1 ? -1 : System.Array.IndexOf(order, old);
		PlayerStatas.mainAsset.targetNumHigh = follow(PlayerStatas.mainAsset.targetNumHigh);
		PlayerStatas.mainAsset.targetNumMiddle = follow(PlayerStatas.mainAsset.targetNumMiddle);
		PlayerStatas.mainAsset.targetNumLow = follow(PlayerStatas.mainAsset.targetNumLow);
		PlayerStatas.subAsset.targetNumHigh = follow(PlayerStatas.subAsset.targetNumHigh);
		PlayerStatas.subAsset.targetNumMiddle = follow(PlayerStatas.subAsset.targetNumMiddle);
		PlayerStatas.subAsset.targetNumLow = follow(PlayerStatas.subAsset.targetNumLow);
		// Refreshes the mirror so the button's equipped check uses the new positions.
		UpdateUnEditTarget();
		UpdatePhantomListView();
	}
	public void DropPhantom(){
		int realNum = cursorPos + (page - 1)*10;
		// A row past the owned count selects nothing, so nothing is dropped.
		if(realNum >= PlayerStatas.HavingPhantomCount())return;

		// Clears alreadyHave on every entry in row 0 whose name matches, so
		// a duplicate name clears them all.
		for(int i=0;i<ItemListData.MaxValue;i++){
			if(ItemListData.Item[0,i].pointer.name == PlayerStatas.HavingPhantomGet()[realNum].name){
				Phantom ph = (Phantom)ItemListData.Item[0,i].pointer;
				ph.alreadyHave = false;
			}
		}
		// Later companions shift up one, so slot indices above the dropped one go down by one:
		// after dropping index 3, index 5 becomes 4. Lower indices and -1 stay as they are.
		PlayerStatas.HavingPhantomRemove(realNum);

		//trgetナンバー調整
		if(PlayerStatas.mainAsset.targetNumHigh > realNum)PlayerStatas.mainAsset.targetNumHigh--;
		if(PlayerStatas.mainAsset.targetNumMiddle > realNum)PlayerStatas.mainAsset.targetNumMiddle--;
		if(PlayerStatas.mainAsset.targetNumLow > realNum)PlayerStatas.mainAsset.targetNumLow--;
		if(PlayerStatas.subAsset.targetNumHigh > realNum)PlayerStatas.subAsset.targetNumHigh--;
		if(PlayerStatas.subAsset.targetNumMiddle > realNum)PlayerStatas.subAsset.targetNumMiddle--;
		if(PlayerStatas.subAsset.targetNumLow > realNum)PlayerStatas.subAsset.targetNumLow--;

		UpdateUnEditTarget();
		UpdatePhantomListView();
		// The stats panel shows the companion that moved under the cursor.
		GetComponent<MenuPhantomControllScript>().ClickPhantom(cursorPos);
	}

	/// <summary>
	/// Must run after any slot index changes, since MenuPhantomButton reads this array for its
	/// equipped check.
	/// </summary>
	void UpdateUnEditTarget(){
		unEditTarget[0] = PlayerStatas.mainAsset.targetNumHigh;
		unEditTarget[1] = PlayerStatas.mainAsset.targetNumMiddle;
		unEditTarget[2] = PlayerStatas.mainAsset.targetNumLow;
		unEditTarget[3] = PlayerStatas.subAsset.targetNumHigh;
		unEditTarget[4] = PlayerStatas.subAsset.targetNumMiddle;
		unEditTarget[5] = PlayerStatas.subAsset.targetNumLow;
	}

	public void ScrollListUp(){
		if(page != 1){
			page--;
		}
		UpdatePhantomListView();
	}
	public void ScrollListDown(){
		// Paging stops at 99; pages past the owned count show empty rows.
		if(page != 99){
			page++;
		}
		UpdatePhantomListView();
	}
}
