/*
 * Builds a static two-row item table when the component wakes. Awake gives every one of the 2×50
 * slots a Base with a placeholder pointer. It then replaces the pointer in chosen slots with a
 * Phantom record in row 0 or a Using record in row 1, each carrying a name and either stats or an
 * effect. Every record is placed with the same cursor pattern, Item[type, count++], and while the
 * local debug flag is true, DebugItem first scans the whole table for an occupied slot or a
 * repeated name. Because the table is static, readers see null until this Awake has run, and a
 * second instance would rebuild it.
 */
using UnityEngine;

public class ItemListData : MonoBehaviour{

    //アイテム一覧リスト
    static int maxValue = 50;
    /// <summary>
    /// Read-only view of the column count. Both the array allocation in Awake and the loops in
    /// DebugItem are sized by maxValue, so changing it resizes the table and every scan together.
    /// </summary>
    public static int MaxValue
    {
        get
        {
            return maxValue;
        }
    }
    /// <summary>
    /// Indexed [row, column]: row 0 holds Phantom records, row 1 holds Using records, and columns
    /// run from 0 to MaxValue-1. It stays null until Awake assigns it, and the public setter lets
    /// other code replace the whole table.
    /// </summary>
    public static Base[,] Item
    {
        get;
        set;
    }//データベースとして使える

    /// <summary>
    /// Runs once when Unity wakes the component and rebuilds the entire table. The local debug flag
    /// turns the DebugItem check on or off for every entry at once.
    /// </summary>
    void Awake()
    {
        //一時変数
        bool debug = true;
        //初期化
        Item = new Base[2, maxValue];
        // Every slot gets its own Base, so the entries below can write target.pointer without a
        // null check.
        for(int i = 0; i < maxValue; i ++)
        {
            for (int j = 0; j < 2; j ++)
            {
                Item[j, i] = new Base();
            }
        }

        // This loop has to run after the one above because it dereferences each slot. Each pointer
        // starts as a fresh Base, and that placeholder is what DebugItem's occupancy test and any
        // unfilled column will see.
        for (int i = 0; i < maxValue; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                Item[j, i].pointer = new Base();
            }
        }

        //空っぽ
        string name;
        Base target;
        // type picks the row and count picks the next free column. In Item[type, count++], the
        // post-increment returns the current column and then advances, so the first item lands at
        // [0,0] and leaves count at 1.
        int type = 0;
        int count = 0;

        name = "空っぽ";
        // 空っぽ goes to [0,0], and it is the only Phantom that sets all seven stats, each to 1.
        target = Item[type, count++];
        // DebugItem runs before the slot is filled, so it compares against the items already
        // placed and this slot's placeholder. A true result only prints a message; the assignment
        // below still happens.
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        // Object initializer: any field not listed keeps whatever Phantom gives it by default,
        // which is why later entries name only the stats they change.
        target.pointer = new Phantom
        {
            name = name,
            fight = 1,
            patience = 1,
            dream = 1,
            enlightenment = 1,
            past = 1,
            gravitation = 1,
            fate = 1,
            skill = "棒立",
        };

        name = "ペンペン草";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            fight = 2,
            skill = "斬る",
        };

        name = "忘れな草";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            fight = 3,
            past = 2,
            skill = "斬る",
        };

        name = "ビー玉";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        // Entries using the skill 魔矢 also set spendMP, here 10, while the 斬る and 棒立 entries leave
        // it at its default.
        target.pointer = new Phantom
        {
            name = name,
            dream = 2,
            skill = "魔矢",
            spendMP = 10,
        };

        name = "ＢＢ弾";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            dream = 1,
            gravitation = 3,
            skill = "魔矢",
            spendMP = 10,
        };

        name = "ビニール袋";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            patience = 2,
            enlightenment = 2,
            skill = "棒立",
        };

        name = "ブリーフ";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            patience = 1,
            enlightenment = 3,
            skill = "棒立",
        };

        name = "白樺の木の枝";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            comment = "なんの変哲もない木の枝",
            fight = 4,
            skill = "斬る",
        };

        name = "杉の木の枝";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        // The branch entries share fight 4 or 5 and differ by at most one extra stat point; this
        // one adds patience 1.
        target.pointer = new Phantom
        {
            name = name,
            comment = "なんの変哲もない木の枝",
            fight = 4,
            patience = 1,
            skill = "斬る",
        };

        name = "欅の木の枝";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            comment = "なんの変哲もない木の枝",
            fight = 4,
            dream = 1,
            skill = "斬る",
        };

        name = "桂の木の枝";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            comment = "なんの変哲もない木の枝",
            fight = 4,
            enlightenment = 1,
            skill = "斬る",
        };

        name = "松の木の枝";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            comment = "なんの変哲もない木の枝",
            fight = 4,
            past = 1,
            skill = "斬る",
        };

        name = "梅の木の枝";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            comment = "なんの変哲もない木の枝",
            fight = 5,
            skill = "斬る",
        };

        name = "桜の木の枝";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            comment = "なんの変哲もない木の枝",
            fight = 5,
            skill = "斬る",
        };

        name = "カラスの羽";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            comment = "よく見ると真っ黒ではなく様々な色を抱擁している。",
            dream = 4,
            skill = "魔矢",
            spendMP = 10,
        };

        name = "ダンボール";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            comment = "なかなかの暖房性を持つ紙。梱包にも使える。",
            patience = 3,
            enlightenment = 3,
            skill = "棒立",
        };
        name = "昔取った杵柄";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            comment = "若いころは苦労をした方がいいよ",
            past = 4,
            gravitation = 4,
            skill = "棒立",
        };

        name = "赤白帽";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            fight = 10,
            skill = "棒立",
        };
        name = "やさしい言葉";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        // This is the only entry with the skill 回復.
        target.pointer = new Phantom
        {
            name = name,
            comment = "汎用性が高い野菜。意外に栄養素もぎっしり詰まってる。",
            dream = 5,
            skill = "回復",
        };
        name = "真社会性";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            patience = 5,
            enlightenment = 4,
            skill = "棒立",
        };
        name = "水晶玉";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        // Stats may be negative: patience is -10 here, and 捨てた過去 below sets past and gravitation
        // to -15.
        target.pointer = new Phantom
        {
            name = name,
            patience = -10,
            dream = 15,
            skill = "魔矢",
            spendMP = 10,
        };
        name = "捨てた過去";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            comment = "そこらへんに生えてる草",
            fight = 10,
            patience = 10,
            dream = 10,
            enlightenment = 10,
            past = -15,
            gravitation = -15,
            skill = "棒立",
        };
        name = "約束";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            past = 15,
            gravitation = 5,
            skill = "棒立",
        };
        name = "まるた";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            fight = 8,
            past = 15,
            gravitation = 5,
            skill = "棒立",
        };
        name = "文武両道";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            fight = 7,
            dream = 7,
            skill = "斬る",
        };
        name = "にちようび";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            patience = 6,
            enlightenment = 6,
            past = 6,
            gravitation = 6,
            skill = "棒立",
        };
        name = "漬物石";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        // This is the only entry with the skill 殴る.
        target.pointer = new Phantom
        {
            name = name,
            fight = 12,
            skill = "殴る",
        };
        name = "トレンチコート";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            patience = 15,
            skill = "棒立",
        };
        name = "野辺の景色も篠ススキ";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        // This is the last sequential Phantom. The 29 entries fill columns 0 to 28, so columns 29
        // to 48 of row 0 keep their placeholder pointers.
        target.pointer = new Phantom
        {
            name = name,
            dream = 20,
            skill = "棒立",
        };


        type = 0;
        // Moves the cursor to the final column, 50 - 1 = 49, so エクスカリバー sits at [0,49]. count then
        // becomes 50, but that value is never used because count is reset below.
        count = maxValue - 1;

        name = "エクスカリバー";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Phantom
        {
            name = name,
            comment = "そこらへんに生えてる草",
            fight = 99,
            skill = "斬る",
        };

        //用途アイテム一覧リスト
        type = 1;
        // Row 1 restarts at column 0 for Using records, and its 13 entries fill columns 0 to 12.
        // Adding entries past column 49 in either row would throw IndexOutOfRangeException at
        // Item[type, count++].
        count = 0;


        name = "米粒";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        // Using records pair an effectType string with an efPoint amount. The + sign is only
        // notation, and negative amounts, such as -5 for ブラクラ below, are written the same way.
        target.pointer = new Using
        {
            name = name,
            comment = "ＨＰがごく微量回復する。",
            effectType = "HP",
            efPoint = +10,
        };

        name = "おにぎり";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Using
        {
            name = name,
            comment = "ＨＰが多少回復する。",
            effectType = "HP",
            efPoint = +100,
        };

        name = "明太子おにぎり";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Using
        {
            name = name,
            comment = "ＨＰが少し回復する。",
            effectType = "HP",
            efPoint = +300,
        };

        name = "紅天狗茸";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        // This entry sets efTurn instead of efPoint, so efPoint keeps the default from Using.
        target.pointer = new Using
        {
            name = name,
            comment = "毒状態になってしまう。",
            effectType = "Poison",
            efTurn = +10,
        };

        name = "ブラクラ";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Using
        {
            name = name,
            comment = "ＭＰが減少する。",
            effectType = "MP",
            efPoint = -5,
        };

        name = "雀のなみだ";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Using
        {
            name = name,
            comment = "ＭＰがごく微量回復する。",
            effectType = "MP",
            efPoint = +2,
        };

        name = "おいしい水";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Using
        {
            name = name,
            comment = "ＭＰがごく微量回復する。",
            effectType = "MP",
            efPoint = +20,
        };

        name = "お山の湧き水";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Using
        {
            name = name,
            comment = "ＭＰがごく微量回復する。",
            effectType = "MP",
            efPoint = +40,
        };

        name = "偉人の言葉";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Using
        {
            name = name,
            comment = "モチベが多少回復する。",
            effectType = "Stamina",
            efPoint = +10,
        };

        name = "時じくの香の木の実";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Using
        {
            name = name,
            comment = "最大ＨＰが１増える",
            effectType = "MaxHP",
            efPoint = +1,
        };

        name = "八塩折りの酒";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        target.pointer = new Using
        {
            name = name,
            comment = "最大ＭＰが１増える",
            effectType = "MaxMP",
            efPoint = +1,
        };

        name = "矜持のかけら";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        // The effectType values here and in 解毒薬 below are Japanese strings, while the earlier
        // entries use HP, MP, Stamina, MaxHP and MaxMP, so any code that matches on effectType
        // must use these exact spellings.
        target.pointer = new Using
        {
            name = name,
            comment = "一定ターンの間、「闘魂」状態になる",
            effectType = "闘魂",
            efPoint = +10,
        };

        name = "解毒薬";
        target = Item[type, count++];
        if (debug)
        {
            if (DebugItem(name, target)) { print("ここだぜ"); }
        }
        // Only effectType is set here; neither efPoint nor efTurn is given.
        target.pointer = new Using
        {
            name = name,
            comment = "毒を体内から取り除く",
            effectType = "解毒",
        };



    }

	/// <summary>
	/// Left empty because all setup happens in Awake, which Unity runs before any Start in the
	/// scene, so the table exists by the time other components start.
	/// </summary>
	void Start () {
	
	}

    /// <summary>
    /// Returns true when debugItem's slot is already occupied or when subName already appears
    /// anywhere in the table, and prints a message for whichever it finds first. It returns false
    /// when the slot is free and the name unused. It never throws and never changes the table.
    /// </summary>
    bool DebugItem(string subName, Base debugItem)
    {
        // error2 is printed for an occupied slot and error for a duplicate name.
        string error2 = "二十登録ですよ";

        //文字列
        string error = "同じ名前のアイテムがあります";
        // A slot counts as free only while its pointer's name equals "None". This relies on the
        // placeholder from Awake's second loop, because pointer is read here without a null check.
        if (debugItem.pointer.name!="None")
        {        print(error2);
			return true;
		}
		//ポインタ
		for (int i = 0; i < MaxValue; i++) {
			for (int j = 0; j < 2; j++) {
				// Scans both rows at every column, including unfilled ones, so a subName equal to
				// a placeholder's name would also be reported. The null check skips any slot that
				// has no pointer.
				if (Item [j,i].pointer != null && Item [j,i].pointer.name == subName) {

					print (error);
					// Returns on the first match, so each call prints at most one message.
					return true;

				}
			}
		}
		// Reached only when the slot is free and no slot carries subName.
		return false;
    }
}
