/*
 * Test button that starts a coroutine printing the step message with Time.time, 0.01 s apart, then
 * a done message.
 */
using UnityEngine;
using System.Collections;

public class coroutineTest : MonoBehaviour {
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(10,10,70,25), "Test button")) {
			print("TTTTTT");
			test();
		}
	}
	
	void test()
	{
		print("START");
		print("COROUTINE START WITH STEP 0.5");
		StartCoroutine(timer_step(0.01f,"step"));
		print("COROUTINE CALL'S NEXT STEP");
	}
	
	
	IEnumerator timer_step(float step_time, string msg)
	{
		int counter=0;
		int step_count = 10;
		string _msg;
		// counter runs from 0 to 10 inclusive, so eleven step lines print.
		while(counter <= step_count)
		{
			_msg = msg + " " + Time.time;
			print(_msg);
			counter++;
			yield return new WaitForSeconds (step_time);
		}
		print("COROUTINE DONE");
	}
	
}
