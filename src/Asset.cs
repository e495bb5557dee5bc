/*
 * Holds three Phantom slots, processing data for each slot plus a total, and three target indices,
 * each starting at -1, which SortPhantom keeps as -1.
 */
using UnityEngine;

public class Asset{

	internal Phantom high;
	internal Phantom middle;
	internal Phantom low;

	internal ProcessData processTotal;
	internal ProcessData processHigh;
	internal ProcessData processMiddle;
	internal ProcessData processLow;

	internal int targetNumHigh;
	internal int targetNumMiddle;
	internal int targetNumLow;

	public Asset(){
		high = new Phantom();
		middle = new Phantom();
		low = new Phantom();
		targetNumHigh = -1;
		targetNumMiddle = -1;
		targetNumLow = -1;
	}
}
