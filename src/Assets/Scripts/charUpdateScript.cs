/*
 * Runs character updates at two rates. Two timers add up frame time, and when one reaches its
 * interval from mainScript, UpdateAllChars calls UpdateMe on the mapScript character arrays with
 * the time gathered since the last tick. Visible characters use the visible timer; invisible and
 * outside characters share the invisible one. Nothing runs while a savegame is loading.
 */
using UnityEngine;

//Diese Klasse erledigt das Update der einzelnen Charaktere.
[System.Serializable]
public class charUpdateScript : MonoBehaviour
{
		private initScript init_;
		private menuScript menuScript_;
		private mainScript mS_;
		private saveScript saveS_;
		private cameraScript cameraS_;
		private auftragsScript auftragsS_;
		private mapScript mapS_;

		/// <summary>
		/// Seconds gathered since the visible or invisible characters were last updated.
		/// </summary>
		private float tickTimerVisible;
		private float tickTimerInvisible;


	// ++++++++++++++
	public virtual void Start ()
	{
		saveS_ = (saveScript)GetComponent (typeof(saveScript));
		init_ = (initScript)GetComponent (typeof(initScript));
		menuScript_ = (menuScript)GetComponent (typeof(menuScript));
		mS_ = (mainScript)GetComponent (typeof(mainScript));
		auftragsS_ = (auftragsScript)GetComponent (typeof(auftragsScript));
		mapS_ = (mapScript)GetComponent (typeof(mapScript));
		cameraS_ = (cameraScript)GameObject.Find ("Camera").GetComponent (typeof(cameraScript));
	}
	
	// ++++++++++++++
	public virtual void Update ()
	{
		if (mS_.loadSavegame == true)
			return;
		tickTimerVisible += Time.deltaTime;
		tickTimerInvisible += Time.deltaTime;
		
		// Runs before the resets below, so it sees the same threshold test and passes the full
		// time; with an interval of 0.5 and frames of 0.2, the third frame passes 0.6 and then
		// resets to 0.
		UpdateAllChars ();
		
		if (tickTimerVisible >= mS_.tickTimerCharsVisible) {
			tickTimerVisible = 0;
		}
		if (tickTimerInvisible >= mS_.tickTimerCharsInvisible) {
			tickTimerInvisible = 0;
		}
	}
	
	// ++++++++++++++
	public virtual void UpdateAllChars ()
	{
		int i = 0;
		if (tickTimerVisible >= mS_.tickTimerCharsVisible) {
			i = 0;
			while(i < mapS_.arrCharsScriptsVisible.Length) {
				// Null entries are skipped.
				if (mapS_.arrCharsScriptsVisible [i])
					mapS_.arrCharsScriptsVisible [i].UpdateMe (tickTimerVisible);
				i++;
			}
		}
		if (tickTimerInvisible >= mS_.tickTimerCharsInvisible) {
			//Invisible Chars
			i = 0;
			while(i < mapS_.arrayCharsScripts.Length) {
				// Visible entries are skipped here because the visible timer already updates them.
				if (mapS_.arrayCharsScripts [i] && !mapS_.arrayCharsScripts [i].IsVisible ())
					mapS_.arrayCharsScripts [i].UpdateMe (tickTimerInvisible);
				i++;
			}
			
			//OutsideChars
			i = 0;
			while(i < mapS_.arrayCharsOutsideScripts.Length) {
				if (mapS_.arrayCharsOutsideScripts [i])
					mapS_.arrayCharsOutsideScripts [i].UpdateMe (tickTimerInvisible);
				i++;
			}
		}
	}
}
