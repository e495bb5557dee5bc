/*
 * Routes the three battle command buttons to the BattleControlScript on the same GameObject. Each
 * handler does nothing while that script's animationOn is true, so clicks during panel slides or
 * turn resolution are ignored. The attack handlers first check the equipped skill's MP cost: 魔矢
 * needs 10 and 回復 needs 20. If MP is short they play an error sound instead of starting the
 * attack.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleButton : MonoBehaviour
{	
	//my components
	private BattleControlScript mainCtl;

	void Awake()
	{
		mainCtl = GetComponent<BattleControlScript>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void ClickAttackMain()
	{
		if(mainCtl.animationOn == false)
		{
			string mainSkill = PlayerStatas.mainAsset.high.skill;
			int nowMP = PlayerStatas.Player.MP;
			// For example, 魔矢 with 9 MP fails here, while 10 MP passes; CalculateHeroAttack later
			// deducts the 10.
			if((mainSkill == "魔矢" & nowMP < 10) || (mainSkill == "回復" & nowMP < 20))
			{
				Sounds.SEerror();
			}else
			{
				Sounds.SEselectD();
				mainCtl.SelectingCommand = "AttackMain";
				mainCtl.ToMainAttack();
			}
		}
	}

	public void ClickAttackSub()
	{
		if(mainCtl.animationOn == false)
		{
			string subSkill = PlayerStatas.subAsset.high.skill;
			int nowMP = PlayerStatas.Player.MP;
			if((subSkill == "魔矢" & nowMP < 10) || (subSkill == "回復" & nowMP < 20))
			{
				Sounds.SEerror();
			}else
			{
				Sounds.SEselectD();
				mainCtl.SelectingCommand = "AttackSub";
				mainCtl.ToMainAttack();
			}
		}
	}

	public void ClickAsset()
	{
		if(mainCtl.animationOn == false)
		{
			Sounds.SEmenu();
			mainCtl.SelectingCommand = "AttackSub";
			mainCtl.ToAssetSetting();
		}
	}


}
