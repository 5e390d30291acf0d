/*
 * Once per second of accumulated frame time, reads progress values from the mainScript on the same
 * GameObject and calls menuScript.AddUnlock for each unlock slot whose flag in mainScript.unlock
 * is still false and whose condition now holds. The conditions are star count, day, room count by
 * type, and player level. The level-based slots form a chain in which each slot needs one level
 * more than the one before it. No checks run while mainScript is missing or its DEMOMODE flag is
 * set.
 */
using UnityEngine;

[System.Serializable]
public class unlockScript : MonoBehaviour {

mainScript mS_;
menuScript menuS_;

float myTimer;

public void Start () {
	mS_ = gameObject.GetComponent(typeof(mainScript)) as mainScript;
	menuS_ = gameObject.GetComponent(typeof(menuScript)) as menuScript;
}

/// <summary>
/// These are threshold tests using &gt;=, so a condition stays true once reached. For example,
/// HasStars(2) is true at 2 stars and above.
/// </summary>
public bool HasStars (int stars) { return mS_.stars >= stars; }
public bool HasLevel (int level) { return mS_.level >= level; }
public bool HasRooms (int typ, int amount) { return mS_.GetRoomAmount (typ) >= amount; }
public bool HasDay (int day) { return mS_.day >= day; }

public void  Update (){
	// Frame time accumulates here. Once it reaches one second, the timer resets to 0 and any
	// excess is dropped, so a frame landing at 1.02 s restarts the count from zero.
	myTimer+=Time.deltaTime;
	if(myTimer<1) return;
	myTimer=0;
	// The null test comes after the timer reset, so a missing mainScript only skips the checks.
	// Unity's bool conversion also treats a destroyed component as missing.
	if(!mS_) return;
	if(mS_.DEMOMODE) return;
	// This is the level threshold for the chained checks below. Each ++level pre-increments it, so
	// the first chained slot (60) needs level 2. The 36 chained slots run through level 37, ending
	// with slot 15.
	int level=1;
	// These checks are independent of each other, so their order does not matter. Several slots
	// share a threshold; for example, slots 34 and 67 both open at 2 stars.
	if(
		!mS_.unlock[70] && HasRooms (menuScript.STAIR_1, 10)) menuS_.AddUnlock (70);
	if(
		!mS_.unlock[36] && HasRooms (70, 10)) menuS_.AddUnlock (36);
	if(
		!mS_.unlock[34] && HasStars (2)) menuS_.AddUnlock (34);
	if(
		!mS_.unlock[35] && HasStars (4)) menuS_.AddUnlock (35);
	if(
		!mS_.unlock[68] && HasDay (10)) menuS_.AddUnlock (68);
	if(
		!mS_.unlock[69] && HasDay (20)) menuS_.AddUnlock (69);
	if(
		!mS_.unlock[ 7] && HasStars (1)) menuS_.AddUnlock ( 7);
	if(
		!mS_.unlock[67] && HasStars (2)) menuS_.AddUnlock (67);
	if(
		!mS_.unlock[71] && HasRooms (menuScript.HOTEL_1, 1)) menuS_.AddUnlock (71);
	if(
		!mS_.unlock[72] && HasRooms (menuScript.SHOP_SMALL, 10)) menuS_.AddUnlock (72);
	if(
		!mS_.unlock[56] && HasStars (1)) menuS_.AddUnlock (56);
	if(
		!mS_.unlock[73] && HasRooms (menuScript.OFFICE_1, 10)) menuS_.AddUnlock (73);
	if(
		!mS_.unlock[59] && HasStars (1)) menuS_.AddUnlock (59);
	if(
		!mS_.unlock[32] && HasRooms (61, 10)) menuS_.AddUnlock (32);
	if(
		!mS_.unlock[55] && HasStars (1)) menuS_.AddUnlock (55);
	// HasLevel(++level) must stay the left operand of &&. If the operands were swapped, an already
	// unlocked slot would short-circuit the increment and shift every later threshold down by one
	// level.
	if(
		HasLevel (++level) && !mS_.unlock[60]) menuS_.AddUnlock (60);
	if(
		HasLevel (++level) && !mS_.unlock[50]) menuS_.AddUnlock (50);
	if(
		HasLevel (++level) && !mS_.unlock[13]) menuS_.AddUnlock (13);
	if(
		HasLevel (++level) && !mS_.unlock[52]) menuS_.AddUnlock (52);
	if(
		HasLevel (++level) && !mS_.unlock[ 8]) menuS_.AddUnlock ( 8);
	if(
		HasLevel (++level) && !mS_.unlock[47]) menuS_.AddUnlock (47);
	if(
		HasLevel (++level) && !mS_.unlock[14]) menuS_.AddUnlock (14);
	if(
		HasLevel (++level) && !mS_.unlock[11]) menuS_.AddUnlock (11);
	if(
		HasLevel (++level) && !mS_.unlock[57]) menuS_.AddUnlock (57);
	if(
		HasLevel (++level) && !mS_.unlock[26]) menuS_.AddUnlock (26);
	if(
		HasLevel (++level) && !mS_.unlock[31]) menuS_.AddUnlock (31);
	if(
		HasLevel (++level) && !mS_.unlock[ 4]) menuS_.AddUnlock ( 4);
	if(
		HasLevel (++level) && !mS_.unlock[20]) menuS_.AddUnlock (20);
	if(
		HasLevel (++level) && !mS_.unlock[33]) menuS_.AddUnlock (33);
	if(
		HasLevel (++level) && !mS_.unlock[53]) menuS_.AddUnlock (53);
	if(
		HasLevel (++level) && !mS_.unlock[18]) menuS_.AddUnlock (18);
	if(
		HasLevel (++level) && !mS_.unlock[24]) menuS_.AddUnlock (24);
	if(
		HasLevel (++level) && !mS_.unlock[62]) menuS_.AddUnlock (62);
	if(
		HasLevel (++level) && !mS_.unlock[30]) menuS_.AddUnlock (30);
	if(
		HasLevel (++level) && !mS_.unlock[ 9]) menuS_.AddUnlock ( 9);
	if(
		HasLevel (++level) && !mS_.unlock[65]) menuS_.AddUnlock (65);
	if(
		HasLevel (++level) && !mS_.unlock[21]) menuS_.AddUnlock (21);
	if(
		HasLevel (++level) && !mS_.unlock[19]) menuS_.AddUnlock (19);
	if(
		HasLevel (++level) && !mS_.unlock[27]) menuS_.AddUnlock (27);
	if(
		HasLevel (++level) && !mS_.unlock[23]) menuS_.AddUnlock (23);
	if(
		HasLevel (++level) && !mS_.unlock[46]) menuS_.AddUnlock (46);
	if(
		HasLevel (++level) && !mS_.unlock[12]) menuS_.AddUnlock (12);
	if(
		HasLevel (++level) && !mS_.unlock[63]) menuS_.AddUnlock (63);
	if(
		HasLevel (++level) && !mS_.unlock[74]) menuS_.AddUnlock (74);
	if(
		HasLevel (++level) && !mS_.unlock[22]) menuS_.AddUnlock (22);

	if(
		HasLevel (++level) && !mS_.unlock[10]) menuS_.AddUnlock (10);
	if(
		HasLevel (++level) && !mS_.unlock[58]) menuS_.AddUnlock (58);
	if(
		HasLevel (++level) && !mS_.unlock[25]) menuS_.AddUnlock (25);
	if(
		HasLevel (++level) && !mS_.unlock[66]) menuS_.AddUnlock (66);
	if(
		HasLevel (++level) && !mS_.unlock[28]) menuS_.AddUnlock (28);
	if(
		HasLevel (++level) && !mS_.unlock[15]) menuS_.AddUnlock (15);
}

}
