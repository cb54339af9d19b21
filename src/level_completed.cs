using UnityEngine;
public class level_completed : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Entering this trigger ends the level: the runner goes idle, the screen fades and the score
	/// menu loads.
	/// </summary>
	void  OnTriggerEnter ( Collider other){
     GameObject.Find ("sprint").animation.CrossFade ("idle");
     var ShaderGUI = Camera.main.GetComponent<ShaderDatabase>();
     ShaderGUI.StartCoroutine(ShaderGUI.WhiteIn());
     Application.LoadLevel("score_menu");
}
}
