/*
 * Shows a money amount as a label that rises two units per second and destroys itself after 1.5
 * seconds. Init formats the amount through mS_.GetMoney and writes it to both the shadow text and
 * the colored main text.
 */
using UnityEngine;
using System;

[System.Serializable]
public class flyingMoneyScript : MonoBehaviour
{
  public mainScript mS_;
  private float     timer = 1.5f;
  public Int32    amount;
  public GameObject textShadow;
  public GameObject textNormal;


public flyingMoneyScript()
{
}




public virtual void Init (Int32 i, Color col) {
  // If mS_ was not assigned first, Init does nothing and both texts stay as they are in the
  // prefab.
  if(!mS_)
    return;

  string moneyMessage=mS_.GetMoney(i);
  TextMesh TM_S = (TextMesh)textShadow.GetComponent(typeof(TextMesh));
  TM_S.text= moneyMessage;

  TextMesh TM = (TextMesh)textNormal.GetComponent(typeof(TextMesh));
  if(TM)
  {
    TM.text= moneyMessage;
    TM.color= col;
  }

}

public virtual void Update () {
  this.transform.position=new Vector3(this.transform.position.x, this.transform.position.y+Time.deltaTime*2, this.transform.position.z);
  timer-=Time.deltaTime;
  if(timer<=0)
  UnityEngine.Object.Destroy(this.gameObject);
}
}
