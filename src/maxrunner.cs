using UnityEngine;
public class maxrunner : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Starts a five-second boost; sprinter.Update drops RunSpeed back to 7 once Time.time passes
	/// MaxRunnerStartTime plus 5.
	/// </summary>
	void  OnTriggerEnter ( Collider other){
	sprinter.RunSpeed = 10f;
	sprinter.MaxRunner = true;
	sprinter.MaxRunnerStartTime = Time.time;
}
}
