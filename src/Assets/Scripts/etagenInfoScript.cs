/*
 * Builds a column of floor labels once the text table has loaded. After Activate, the column is
 * shown at the right edge of the screen for about four seconds. Update creates the labels on the
 * first frame that textScript has text, then counts the timer down and moves the column to x
 * -99999 whenever the timer is below zero. FollowCam is called from outside; while the timer is
 * not negative, it pins the column to the camera's right screen edge.
 */
using UnityEngine;
using System;

[System.Serializable]
public class etagenInfoScript : MonoBehaviour
{
  private  textScript tS_;
  private  bool      init = false;
  public   GameObject etagenPrefab;
  public   GameObject camera_;
  private  float     timer =0;


  public etagenInfoScript()
  {
  }

  public virtual void Start () {
    tS_         = (textScript)GameObject.Find("Main").GetComponent(typeof(textScript));
    camera_     = GameObject.Find("Camera");
  }

  public virtual void Update () {
    if(init==false && tS_.text.Length>0)
      CreateEtagen();

    timer-=Time.deltaTime;
    if(timer<0)
      this.transform.position=new Vector3(-99999, this.transform.position.y, this.transform.position.z);
  }

  public virtual void Activate () {
    timer=4;
  }

  public virtual void CreateEtagen() {
    for(var i=2; i<=110; i++)
    {
      GameObject etagenGO = UnityEngine.Object.Instantiate(etagenPrefab, new Vector3(0,i*2,0), Quaternion.identity);
      etagenGO.transform.parent = this.gameObject.transform;
      TextMesh TM =(TextMesh)etagenGO.transform.Find("TextEtage").GetComponent(typeof(TextMesh));
      // A label at index i sits at y = i*2 and shows floor i-10. Index 10 gets text entry 123.
      // Lower indices get entry 122 plus the distance, so i=7 gives that text followed by "3".
      // Index 110 is checked last, so entry 124 replaces the "100" written just before.
      if(i==10)
        TM.text= tS_.text[123];
      if(i<10)
        TM.text= tS_.text[122]+Math.Abs((i-10));
      if(i>10)
        TM.text= (i-10).ToString();                    
      if(i==110)
        TM.text= tS_.text[124];  
    }
    init=true;
  }

  public virtual void FollowCam() {
    if(timer<0)
      return;

    float distance = Math.Abs(camera_.transform.position.z);
    Vector3 vec     = ((Camera) camera_.GetComponent(typeof(Camera))).ScreenToWorldPoint(new Vector3(Screen.width-1, 0, distance));
    this.transform.position= new Vector3(vec.x, this.transform.position.y , this.transform.position.z);
    if(timer<1)
    {
      // In the last second the offset grows as the timer falls. At a timer of 0.5 the column sits
      // 10 units to the right, so it slides out of view.
      this.transform.position= new Vector3(vec.x+(20-timer*20), this.transform.position.y , this.transform.position.z);
    }

  

  }
}
