/*
 * Holds one player's counters and stats; a new Player starts at level 1 with an experience
 * threshold of 10, HP and MP at 1 of 1, and stamina 0.
 */
using UnityEngine;

public class Player{
	internal int turnCount;//マップ画面に戻ってからこちらに戻るまでのターン数
	internal int maxStamina;
	internal int stamina;//スタミナ
	internal int depth;
	internal int lv;
	internal int maxExp;
	internal int exp;
	internal int maxHP;
	internal int HP;
	internal int maxMP;
	internal int MP;

	internal string condition;//プレイヤー状態 還/超/累/空

	public Player(){
		turnCount = 0;
		maxStamina = 0;
		stamina = 0;
		depth = 0;
		lv = 1;
		maxExp = 10;
		exp = 0;
		maxHP = 1;
		HP = 1;
		maxMP = 1;
		MP = 1;
		condition = "良好";
	}
}
