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

public bool AddStar (int s) { return mS_.stars >= s; }
public bool AddLevel (int l) { return mS_.level >= l; }
public bool AddRoom (int i, int amount) { return mS_.GetRoomAmount (i) >= amount; }
public bool AddDay (int l) { return mS_.day >= l; }

public void  Update (){
	var yes=true;
	myTimer+=Time.deltaTime;
	if(myTimer<1) return;
	myTimer=0;
	if(!mS_) return;
	if(mS_.DEMOMODE==yes) return;
	int unlC=1;
	if(
		!mS_.unlock[70] && AddRoom (5, 10)==yes) menuS_.AddUnlock (70);
	if(
		!mS_.unlock[36] && AddRoom (70, 10)==yes) menuS_.AddUnlock (36);
	if(
		!mS_.unlock[34] && AddStar (2)==yes) menuS_.AddUnlock (34);
	if(
		!mS_.unlock[35] && AddStar (4)==yes) menuS_.AddUnlock (35);
	if(
		!mS_.unlock[68] && AddDay (10)==yes) menuS_.AddUnlock (68);
	if(
		!mS_.unlock[69] && AddDay (20)==yes) menuS_.AddUnlock (69);
	if(
		!mS_.unlock[ 7] && AddStar (1)==yes) menuS_.AddUnlock ( 7);
	if(
		!mS_.unlock[67] && AddStar (2)==yes) menuS_.AddUnlock (67);
	if(
		!mS_.unlock[71] && AddRoom ( 8, 1)==yes) menuS_.AddUnlock (71);
	if(
		!mS_.unlock[72] && AddRoom (17, 10)==yes) menuS_.AddUnlock (72);
	if(
		!mS_.unlock[56] && AddStar (1)==yes) menuS_.AddUnlock (56);
	if(
		!mS_.unlock[73] && AddRoom ( 3, 10)==yes) menuS_.AddUnlock (73);
	if(
		!mS_.unlock[59] && AddStar (1)==yes) menuS_.AddUnlock (59);
	if(
		!mS_.unlock[32] && AddRoom (61, 10)==yes) menuS_.AddUnlock (32);
	if(
		!mS_.unlock[55] && AddStar (1)==yes) menuS_.AddUnlock (55);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[60]) menuS_.AddUnlock (60);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[50]) menuS_.AddUnlock (50);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[13]) menuS_.AddUnlock (13);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[52]) menuS_.AddUnlock (52);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[ 8]) menuS_.AddUnlock ( 8);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[47]) menuS_.AddUnlock (47);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[14]) menuS_.AddUnlock (14);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[11]) menuS_.AddUnlock (11);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[57]) menuS_.AddUnlock (57);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[26]) menuS_.AddUnlock (26);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[31]) menuS_.AddUnlock (31);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[ 4]) menuS_.AddUnlock ( 4);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[20]) menuS_.AddUnlock (20);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[33]) menuS_.AddUnlock (33);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[53]) menuS_.AddUnlock (53);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[18]) menuS_.AddUnlock (18);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[24]) menuS_.AddUnlock (24);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[62]) menuS_.AddUnlock (62);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[30]) menuS_.AddUnlock (30);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[ 9]) menuS_.AddUnlock ( 9);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[65]) menuS_.AddUnlock (65);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[21]) menuS_.AddUnlock (21);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[19]) menuS_.AddUnlock (19);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[27]) menuS_.AddUnlock (27);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[23]) menuS_.AddUnlock (23);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[46]) menuS_.AddUnlock (46);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[12]) menuS_.AddUnlock (12);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[63]) menuS_.AddUnlock (63);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[74]) menuS_.AddUnlock (74);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[22]) menuS_.AddUnlock (22);

	if(
		AddLevel (++unlC)==yes && !mS_.unlock[10]) menuS_.AddUnlock (10);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[58]) menuS_.AddUnlock (58);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[25]) menuS_.AddUnlock (25);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[66]) menuS_.AddUnlock (66);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[28]) menuS_.AddUnlock (28);
	if(
		AddLevel (++unlC)==yes && !mS_.unlock[15]) menuS_.AddUnlock (15);
}

}
