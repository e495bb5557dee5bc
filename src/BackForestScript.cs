/*
 * Drives the forest stage's day and night background and its random draws of items, phantoms and
 * monsters, all keyed on the player's depth and the boss table. Start, ToNight and ToMorning
 * change backImage's alpha, and inNight records whether the dark state is active so ToMorning only
 * brightens after a darkening. The three draw methods look up fixed names in the shared item or
 * monster tables, build running totals of weights and pick with one Random.Range roll.
 * SelectMonsterThisArea first checks for an undefeated boss at this exact depth.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BackForestScript : MonoBehaviour {

		public Image backImage; 
		/// <summary>
		/// True from the moment the background is darkened by Start or ToNight until ToMorning
		/// runs; ToMorning relies on it to skip brightening a background that is already light.
		/// </summary>
		private bool inNight;
		
		public BackForestScript(){}

				
		void Update () {
		}

		void Start () {
				print ("ここ自体を");
				System.Func<int, BossData> bossData = (a) => MonsterListData.Boss[0,a];
				for(int count=0; count<10; count++){
					// Darkens at once when the scene starts one step before an undefeated boss's
					// depth, so night shows without waiting for ToNight's fade; alpha 0.5 matches
					// the total 50 × 0.01 drop that ToNight applies.
					if(PlayerStatas.Player.depth == bossData(count).bossDepth-1){
							if(!bossData(count).bossFlag){
									backImage.color = new Color(backImage.color.r, backImage.color.g, backImage.color.b,0.5f);
									inNight = true;
							}
					}
				}
		}

		public IEnumerator ToNight(){
				inNight = true;
				// Lowers alpha by 0.01 per step, 50 steps about 0.01 s apart, a total drop of 0.5
				// from whatever the current alpha is rather than to a fixed target.
				for(int count=0; count<50; count++){
							float decrease = backImage.color.a-0.01f;
						backImage.color = new Color(backImage.color.r, backImage.color.g, backImage.color.b,decrease);
						yield return new WaitForSeconds(0.01f);
				}
		}

		public IEnumerator ToMorning(){
					// Without this guard a call on a light background would push alpha 0.5 higher;
					// CommonWalkMethod calls this whenever the player is two steps before any
					// boss, defeated or not.
					if(!inNight){
							yield break;
					}
				inNight = false;
				for(int count=0; count<50; count++){
							float increase = backImage.color.a+0.01f;
						backImage.color = new Color(backImage.color.r, backImage.color.g, backImage.color.b,increase);
						yield return new WaitForSeconds(0.01f);
				}
		}

		/// <summary>
		/// Returns a default Using when depth is negative; otherwise draws from up to six named
		/// entries in row 1 of the item table, matched by exact name.
		/// </summary>
		public Using GetItemThisArea(){
				Using selectItem = new Using();
				if(PlayerStatas.Player.depth >= 0){
						Using[] peaceItem = new Using[10];
						float[] peacePercentage = {1f,1f,1f,1f,1f,1f,1f,1f,1f,1f};
						for(int count=0; count<10; count++){
								peaceItem[count] = new Using();
						}
						for(int count=0; count<ItemListData.MaxValue; count++){
								if(ItemListData.Item[1,count].pointer.name == "米粒"){
										peaceItem[0] = (Using)ItemListData.Item[1,count].pointer;	
										peacePercentage[0] = 0.1f;
								}
								if(ItemListData.Item[1,count].pointer.name == "雀のなみだ"){
										peaceItem[1] = (Using)ItemListData.Item[1,count].pointer;	
										peacePercentage[1] = 0.1f;
								}
								if(ItemListData.Item[1,count].pointer.name == "おにぎり"){
										peaceItem[2] = (Using)ItemListData.Item[1,count].pointer;	
										peacePercentage[2] = 0.4f;
								}
								if(ItemListData.Item[1,count].pointer.name == "八塩折りの酒"){
										peaceItem[3] = (Using)ItemListData.Item[1,count].pointer;	
										peacePercentage[3] = 0.15f;
								}
								if(ItemListData.Item[1,count].pointer.name == "時じくの香の木の実"){
										peaceItem[4] = (Using)ItemListData.Item[1,count].pointer;	
										peacePercentage[4] = 0.15f;
								}
								if(ItemListData.Item[1,count].pointer.name == "偉人の言葉"){
										peaceItem[5] = (Using)ItemListData.Item[1,count].pointer;	
										peacePercentage[5] = 0.1f;
								}
						}
						// Turns weights into running totals; with all six names found they are
						// 0.1, 0.2, 0.6, 0.75, 0.9, 1.0.
						for(int count=1; count<10; count++){
								peacePercentage[count] += peacePercentage[count-1];
						}
						float peaceFlag = Random.Range(0.01f, 1f);
						print(peaceFlag);
						selectItem = peaceItem[0];
						// No break, so the last slot whose previous total is below the roll wins,
						// the highest bracket reached. Unity's float Range includes both ends, so
						// the roll lies in [0.01, 1]. With roll 0.5, slot 1 (0.5 > 0.1) and slot 2
						// (0.5 > 0.2) pass but slot 3 (needs > 0.6) fails, giving slot 2.
						for(int count=1; count<10; count++){
								if(peaceItem[count].name != "None" && peaceFlag > peacePercentage[count-1]){
										selectItem = peaceItem[count];
								}
						}
				}
				return selectItem;
		}

		/// <summary>
		/// Same scheme as GetItemThisArea over row 0 of the item table with 20 slots, 15 of them
		/// named; slots 15 to 19 keep weight 0, so their previous total stays 1.0 and a roll can
		/// never exceed it to select them.
		/// </summary>
		public Phantom GetPhantomThisArea(){
				Phantom selectPhantom = new Phantom();
				if(PlayerStatas.Player.depth >= 0){
						Phantom[] deepPhantom = new Phantom[20];
						float[] deepPercentage = new float[20];
						for(int count=0; count<20; count++){
								deepPhantom[count] = new Phantom();
						}
						for(int count=0; count<ItemListData.MaxValue; count++){
								if(ItemListData.Item[0,count].pointer.name == "ペンペン草"){
										deepPhantom[0] = (Phantom)ItemListData.Item[0,count].pointer;	
										deepPercentage[0] = 0.13f;
								}
								if(ItemListData.Item[0,count].pointer.name == "忘れな草"){
										deepPhantom[1] = (Phantom)ItemListData.Item[0,count].pointer;	
										deepPercentage[1] = 0.13f;
								}
								if(ItemListData.Item[0,count].pointer.name == "ビー玉"){
										deepPhantom[2] = (Phantom)ItemListData.Item[0,count].pointer;	
										deepPercentage[2] = 0.13f;
								}
								if(ItemListData.Item[0,count].pointer.name == "ＢＢ弾"){
										deepPhantom[3] = (Phantom)ItemListData.Item[0,count].pointer;	
										deepPercentage[3] = 0.13f;
								}
								if(ItemListData.Item[0,count].pointer.name == "ビニール袋"){
										deepPhantom[4] = (Phantom)ItemListData.Item[0,count].pointer;	
										deepPercentage[4] = 0.1f;
								}
								if(ItemListData.Item[0,count].pointer.name == "ブリーフ"){
										deepPhantom[5] = (Phantom)ItemListData.Item[0,count].pointer;	
										deepPercentage[5] = 0.05f;
								}
								if(ItemListData.Item[0,count].pointer.name == "白樺の木の枝"){
										deepPhantom[6] = (Phantom)ItemListData.Item[0,count].pointer;	
										deepPercentage[6] = 0.02f;
								}
								if(ItemListData.Item[0,count].pointer.name == "杉の木の枝"){
										deepPhantom[7] = (Phantom)ItemListData.Item[0,count].pointer;	
										deepPercentage[7] = 0.02f;
								}
								if(ItemListData.Item[0,count].pointer.name == "欅の木の枝"){
										deepPhantom[8] = (Phantom)ItemListData.Item[0,count].pointer;	
										deepPercentage[8] = 0.02f;
								}
								if(ItemListData.Item[0,count].pointer.name == "桂の木の枝"){
										deepPhantom[9] = (Phantom)ItemListData.Item[0,count].pointer;	
										deepPercentage[9] = 0.02f;
								}
								if(ItemListData.Item[0,count].pointer.name == "カラスの羽"){
										deepPhantom[10] = (Phantom)ItemListData.Item[0,count].pointer;	
										deepPercentage[10] = 0.05f;
								}
								if(ItemListData.Item[0,count].pointer.name == "ダンボール"){
										deepPhantom[11] = (Phantom)ItemListData.Item[0,count].pointer;	
										deepPercentage[11] = 0.13f;
								}
								if(ItemListData.Item[0,count].pointer.name == "昔取った杵柄"){
										deepPhantom[12] = (Phantom)ItemListData.Item[0,count].pointer;	
										deepPercentage[12] = 0.05f;
								}
								if(ItemListData.Item[0,count].pointer.name == "やさしい言葉"){
										deepPhantom[13] = (Phantom)ItemListData.Item[0,count].pointer;	
										deepPercentage[13] = 0.019f;
								}
								if(ItemListData.Item[0,count].pointer.name == "赤白帽"){
										deepPhantom[14] = (Phantom)ItemListData.Item[0,count].pointer;	
										deepPercentage[14] = 0.001f;
								}
						}
						// Running totals with all names found: 0.13, 0.26, 0.39, 0.52, 0.62, 0.67,
						// 0.69, 0.71, 0.73, 0.75, 0.80, 0.93, 0.98, 0.999, 1.0. A roll of 0.7
						// passes slot 7 (above 0.69) but not slot 8 (needs above 0.71), so slot 7
						// is chosen.
						for(int count=1; count<20; count++){
								deepPercentage[count] += deepPercentage[count-1];
						}
						float deepFlag = Random.Range(0.01f, 1f);
						print ("パーセント"+deepFlag);
						print ("パーセント"+deepPercentage[0]+" "+deepPercentage[1]+" "+deepPercentage[14]+" "+deepPercentage[15]);
						selectPhantom = deepPhantom[0];
						for(int count=1; count<20; count++){
								if(deepPhantom[count].name != "None" && deepFlag > deepPercentage[count-1]){
										selectPhantom = deepPhantom[count];
								}
						}
				}
				return selectPhantom;
		}

		/////////////////////////これより下はBattleSelectのコードを転用

		public MonsterBase SelectMonsterThisArea(){
				MonsterBase selectMonster = new MonsterBase();
				int depth = PlayerStatas.Player.depth;
				System.Func<int, BossData> bossData = (a) => MonsterListData.Boss[0,a];
				// An undefeated boss whose depth equals the current depth wins over the random
				// draw; its MonsterBase is found by matching bossName against the first 50 monster
				// entries, and with no match the method falls through to the draw.
				for(int count=0; count<10; count++){
					if(!bossData(count).bossFlag && bossData(count).bossDepth == depth){
							for(int some=0; some<50; some++){
								if(MonsterListData.Monster[0,some].name == bossData(count).bossName){
										return MonsterListData.Monster[0,some]; 
								}								
							}
					}
				}
				// For negative depth the draw is skipped and the default MonsterBase is returned.
				if(PlayerStatas.Player.depth >= 0){
						MonsterBase[] farMonster = new MonsterBase[5];
						float[] farPercentage = new float[5];
						for(int count=0; count<5; count++){
								farMonster[count] = new MonsterBase();
						}
						// Slots 0 to 2 are filled by one monster name and slots 3 and 4 by
						// another, so the effective split is 0.55 to 0.45.
						for(int count=0; count<50; count++){
								if(MonsterListData.Monster[0,count].name == "少し大きいアリ"){
										farMonster[0] = MonsterListData.Monster[0,count];	
										farPercentage[0] = 0.2f;
								}
								if(MonsterListData.Monster[0,count].name == "少し大きいアリ"){
										farMonster[1] = MonsterListData.Monster[0,count];	
										farPercentage[1] = 0.2f;
								}
								if(MonsterListData.Monster[0,count].name == "少し大きいアリ"){
										farMonster[2] = MonsterListData.Monster[0,count];	
										farPercentage[2] = 0.15f;
								}
								if(MonsterListData.Monster[0,count].name == "踊るマタンゴ"){
										farMonster[3] = MonsterListData.Monster[0,count];	
										farPercentage[3] = 0.25f;
								}
								if(MonsterListData.Monster[0,count].name == "踊るマタンゴ"){
										farMonster[4] = MonsterListData.Monster[0,count];	
										farPercentage[4] = 0.2f;
								}
						}
						// Running totals are 0.2, 0.4, 0.55, 0.8, 1.0; a roll of 0.5 falls below
						// 0.55 and selects slot 2.
						for(int count=1; count<5; count++){
								farPercentage[count] += farPercentage[count-1];
						}
						float farFlag = Random.Range(0.01f, 1f);
						print (farFlag);
						if(farFlag >= 0.0f &&farFlag < farPercentage[0]){
								selectMonster = farMonster[0];
						}else if(farFlag < farPercentage[1]){
								selectMonster = farMonster[1];
						}else if(farFlag < farPercentage[2]){
								selectMonster = farMonster[2];
						}else if(farFlag < farPercentage[3]){
								selectMonster = farMonster[3];
						}else if(farFlag <= farPercentage[4]){
								selectMonster = farMonster[4];
						}else{
								selectMonster = farMonster[4];
						}
				}
				print (selectMonster.name);
				return selectMonster;
		}
}
