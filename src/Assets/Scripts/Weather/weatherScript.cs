/*
 * Alternates the scene between sunshine and rain using two countdown timers, advanced by the speed
 * passed to UpdateMe. When the sunshine timer runs out, CreateRain activates one random rain
 * object together with drops. When the rain timer runs out, both are hidden and a new sunshine
 * period is drawn. Start looks up components on the "Main" object and hides every rain object.
 */
using UnityEngine;

[System.Serializable]
public class weatherScript : MonoBehaviour {
[HideInInspector]public mapScript mapScript_;

[HideInInspector]public UnityEngine.GameObject main_;
[HideInInspector]public menuScript menuScript_;
[HideInInspector]public initScript init_;
[HideInInspector]public mainScript mS_;

public GameObject[] prefabsRain;
public GameObject drops;
	public float timeMultiplikator=3;
	public float sunshineTimer = 1;
	int activeRain = -1;
	public float rainTimer;

public void  Start (){
	FindScript ();
	InitWeather ();
}

public void FindScript () {
    if (!main_) main_=GameObject.Find ("Main");
    if (!mS_) mS_=(mainScript)main_.GetComponent (typeof(mainScript));
    if (!mapScript_) mapScript_=(mapScript)main_.GetComponent (typeof(mapScript));
    if (!init_) init_=(initScript)main_.GetComponent (typeof(initScript));
    if (!menuScript_) menuScript_=(menuScript)main_.GetComponent (typeof(menuScript));
}

public void InitWeather (){
	drops.SetActive (false);
	for(int i=0;i<prefabsRain.Length;i++) if(prefabsRain[i])
		prefabsRain[i].SetActive (false);
}



public void UpdateMe (float speed){
	// A zero or negative speed freezes both timers.
	if (speed<=0) return;
	UpdateWeather (speed);
}

public void UpdateWeather (float speed){
	if (sunshineTimer>0) {
	sunshineTimer-=Time.deltaTime*speed;
	if(sunshineTimer<=0) {sunshineTimer=0;CreateRain ();}
	} else {

	// The expiry check sits inside the rainTimer > 0 branch, so it fires only on the frame the
	// countdown crosses zero.
	if(activeRain!=-1)
		if(rainTimer>0) {
		rainTimer-=Time.deltaTime*speed;
		

	if(rainTimer<=0) {
	prefabsRain[activeRain].SetActive (false);
		drops.SetActive (false);

		// With the default multiplier of 3, sunshine lasts between 180 and 360 time units scaled
		// by speed.
		sunshineTimer=Random.Range (60*timeMultiplikator,120*timeMultiplikator);

	}
}
}
}

public void CreateRain (){
	if(activeRain!=-1) prefabsRain[activeRain].SetActive (false);
	if(activeRain!=-1) drops.SetActive (false);
	// The integer overload of Random.Range excludes its upper bound, giving an index from 0 to
	// Length-1.
	int rain=Random.Range (0, prefabsRain.Length);
	// If the chosen slot is empty, the sunshine timer is set to 1, so a new pick is tried after
	// one more scaled second.
	if(prefabsRain[rain]) {
	activeRain=rain;
	// With a multiplier of 3, rain lasts between 90 and 180 time units.
	rainTimer=Random.Range (30*timeMultiplikator,60*timeMultiplikator);

		prefabsRain[rain].SetActive (true);
		drops.SetActive (true);
		
		} else sunshineTimer=1;



}



public bool IsRain() { return rainTimer>0; }

}
