/*
 * Holds six integer counters matching MonsterBase's stats except fate.
 */
using UnityEngine;

public struct ProcessData//各経過時間
{
	internal int fight;
	internal int patience;
	internal int dream;
	internal int enlightenment;
	internal int past;
	internal int gravitation;
}
