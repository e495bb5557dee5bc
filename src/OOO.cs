/*
 * Writes numbered debug log lines; one static counter is shared by all five overloads, so the
 * number counts calls to any of them in this run.
 */
using UnityEngine;

public static class OOO {
	static int count = 0;
	public static void DDD(){
		count ++;
		Debug.Log("デバックが通ります"+count+"回目");
	}
	public static void DDD(float p1){
		count ++;
		Debug.Log("デバックが通ります"+count+"回目  引数表示："+p1);
	}
	public static void DDD(string p1){
		count ++;
		Debug.Log("デバックが通ります"+count+"回目  引数表示："+p1);
	}
	public static void DDD(string p1 , float p2){
		count ++;
		Debug.Log("デバックが通ります"+count+"回目  引数表示："+p1 + "～" +p2);
	}
	public static void DDD(string p1 , bool p2){
		count ++;
		Debug.Log("デバックが通ります"+count+"回目  引数表示："+p1 + "～" +p2);
	}
}
