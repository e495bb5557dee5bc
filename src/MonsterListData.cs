/*
 * Builds static monster and boss tables when the component wakes. Awake allocates a 3×50 monster
 * grid and a 5×10 boss grid, fills every cell with a default object, then overwrites the first six
 * monsters of generation 0 and two boss entries. Each MonsterBase owns three HavingThing slots
 * that default to "None" with a negative percent. Other scripts read the static Monster and Boss
 * properties, so they hold data only after this Awake has run, and the sprites come from fields
 * set on the component.
 */
using UnityEngine;

public class HavingThing
{
	internal string macroType;
	internal string name;
	/// <summary>
	/// Awake sets this as a fraction between 0.02 and 0.7, so the default of -10 sits below every
	/// value set there.
	/// </summary>
	internal float percent;

	public HavingThing()
	{
		macroType = "None";
		name = "None";
		percent = -10.0f;
	}

	public HavingThing(string macroType, string name, float percent)
	{
		this.macroType = macroType;
		this.name = name;
		this.percent = percent;
	}
}

public class MonsterBase
{
	internal string name;
	internal Sprite linqImage;
	internal int exp;

	internal int maxHP;

	internal int fight;
	internal int patience;
	internal int dream;
	internal int enlightenment;
	internal int past;
	internal int gravitation;
	internal int fate;

	/// <summary>
	/// Fixed at three entries by the constructor, and Awake writes only indices 0 to 2.
	/// </summary>
	internal HavingThing[] havingThing;

	public MonsterBase()
	{
		name = string.Empty;
		linqImage = null;
		exp = 0;

		maxHP = 0;

		fight = 0;
		patience = 0;
		dream = 0;
		enlightenment = 0;
		past = 0;
		gravitation = 0;
		fate = 0;

		havingThing = new HavingThing[3];

		// Every slot gets a default object, so slots Awake never assigns still hold a name of
		// "None".
		for (int i = 0; i < 3; ++i)
		{
			havingThing[i] = new HavingThing();
		}
	}
}

public class BossData
{
	internal string bossName;
	internal int bossDepth;
	internal bool bossFlag;

	public BossData()
	{
		bossName = string.Empty;
		// Entries Awake leaves alone keep depth -1, while the two set entries use 50 and 100.
		bossDepth = -1;
		bossFlag = false;
	}
}

public class MonsterListData : MonoBehaviour
{
	public static MonsterBase[,] Monster { get; set; }
	public static BossData[,] Boss { get; set; }

	//Image格納用
	public Sprite ant;
	public Sprite mashroom;
	public Sprite bossAnt;
	public Sprite dog;
	public Sprite bee;
	public Sprite dragon;

	void Awake()
	{
		// The first index is the generation (0 to 2) and the second is the order (0 to 49); the
		// loop bounds below must match these sizes.
		Monster = new MonsterBase[3, 50];
		Boss = new BossData[5, 10];

		// Pre-filling every cell means an unset entry reads as zero stats and empty names instead
		// of null.
		for (int i = 0; i < 3; ++i)
		{
			for (int j = 0; j < 50; ++j)
			{
				Monster[i, j] = new MonsterBase();
			}
		}

		for (int i = 0; i < 5; ++i)
		{
			for (int j = 0; j < 10; ++j)
			{
				Boss[i, j] = new BossData();
			}
		}

		// The order cursor is increased after each monster, so the six entries land at [0,0]
		// through [0,5].
		int generation = 0;
		int order = 0;

		Monster[generation, order].name = "少し大きいアリ";
		// The sprite is whatever was assigned to the component, so an unassigned field leaves the
		// image null.
		Monster[generation, order].linqImage = ant;
		Monster[generation, order].exp = 1;
		Monster[generation, order].maxHP = 60;
		Monster[generation, order].fight = 3;
		Monster[generation, order].patience = 3;
		Monster[generation, order].dream = 3;
		Monster[generation, order].enlightenment = 3;
		// Replacing the slot objects leaves no link to the defaults the constructor made.
		Monster[generation, order].havingThing[0] = new HavingThing("Using", "米粒", 0.1f);
		Monster[generation, order].havingThing[1] = new HavingThing("Phantom", "ダンボール", 0.02f);
		Monster[generation, order].havingThing[2] = new HavingThing("Using", "時じくの香の木の実", 0.05f);
		order++;

		Monster[generation, order].name = "踊るマタンゴ";
		Monster[generation, order].linqImage = mashroom;
		Monster[generation, order].exp = 2;
		Monster[generation, order].maxHP = 30;
		Monster[generation, order].fight = 4;
		Monster[generation, order].patience = 8;
		Monster[generation, order].dream = 3;
		Monster[generation, order].enlightenment = 3;
		// Only slot 0 is set here, so slots 1 and 2 keep the "None" defaults.
		Monster[generation, order].havingThing[0] = new HavingThing("Using", "おいしい水", 0.7f);
		order++;

		Monster[generation, order].name = "羽根つきアリ";
		Monster[generation, order].linqImage = bossAnt;
		Monster[generation, order].exp = 10;
		Monster[generation, order].maxHP = 220;
		Monster[generation, order].fight = 5;
		Monster[generation, order].patience = 4;
		Monster[generation, order].dream = 2;
		Monster[generation, order].enlightenment = 5;
		Monster[generation, order].havingThing[0] = new HavingThing("Using", "明太子おにぎり", 0.7f);
		Monster[generation, order].havingThing[1] = new HavingThing("Phantom", "真社会性", 0.1f);
		order++;

		// No exp is assigned here, so it stays 0 from the constructor; the same holds for the next
		// two monsters.
		Monster[generation, order].name = "犬";
		Monster[generation, order].linqImage = dog;
		Monster[generation, order].maxHP = 70;
		Monster[generation, order].fight = 5;
		Monster[generation, order].patience = 4;
		Monster[generation, order].dream = 5;
		Monster[generation, order].enlightenment = 4;
		Monster[generation, order].havingThing[0] = new HavingThing("Using", "明太子おにぎり", 0.7f);
		Monster[generation, order].havingThing[1] = new HavingThing("Phantom", "真社会性", 0.1f);
		order++;

		Monster[generation, order].name = "キラービー";
		Monster[generation, order].linqImage = bee;
		Monster[generation, order].maxHP = 50;
		Monster[generation, order].fight = 4;
		Monster[generation, order].patience = 5;
		Monster[generation, order].dream = 5;
		Monster[generation, order].enlightenment = 5;
		// Only these last two monsters set past, gravitation and fate; the others keep 0.
		Monster[generation, order].past = 5;
		Monster[generation, order].gravitation = 5;
		Monster[generation, order].fate = 5;
		order++;

		Monster[generation, order].name = "凶悪ドラゴン";
		Monster[generation, order].linqImage = dragon;
		Monster[generation, order].maxHP = 40;
		Monster[generation, order].fight = 5;
		Monster[generation, order].patience = 5;
		Monster[generation, order].dream = 5;
		Monster[generation, order].enlightenment = 5;
		Monster[generation, order].past = 5;
		Monster[generation, order].gravitation = 5;
		Monster[generation, order].fate = 5;
		order++;

		// Both boss entries use the same name string as the monster at [0,2], one at depth 50 and
		// one at 100.
		Boss[0, 0].bossName = "羽根つきアリ";
		Boss[0, 0].bossDepth = 50;
		Boss[0, 0].bossFlag = false;

		Boss[0, 1].bossName = "羽根つきアリ";
		Boss[0, 1].bossDepth = 100;
		Boss[0, 1].bossFlag = false;
	}
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}
}
