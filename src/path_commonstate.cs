/*
 * Hides this object's marker children, then on each spacerepeat call measures the player's
 * distance to the "_pathmark" child and to the last child whose name starts with "_run". It sends
 * the playerspot object a near or far message, and either runs runmath or destroys semi.
 * olddistance and localdistance carry the run-point distance from one call to the next. runmath
 * uses them to detect that the player is closing in, raises pathpoint by the difficulty setting,
 * and then either tells an existing semi to "rungo" or spawns a new one from the appear_semi
 * prefab. bright and pathing forward to the ui_foot object or to semi.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class path_commonstate : MonoBehaviour
{
    public GameObject pathtarget;

    private GameObject pathmark;

    private GameObject runpoint;

    public GameObject semi;

    public int pathpoint;

    private float olddistance;

    private float localdistance;

    private bool havebiped;

    public virtual IEnumerator Start()
    {
        // The int overload of Random.Range excludes its maximum, so the starting value is 15 to
        // 34.
        pathpoint = UnityEngine.Random.Range(15, 35);

        pathmark = transform.FindChild("_pathmark").gameObject;
        pathmark.renderer.enabled = false;

        // Waits one frame before stopping the animation and scanning the children.
        yield return null;
        animation.Stop();
        for (int i = 0; i < transform.childCount; i++)
        {
            // Each child name needs at least 3 characters here, and 4 in the next loop, or
            // Substring throws.
            if (transform.GetChild(i).gameObject.name.Substring(0, 3) == "Bip")
            {
                transform.GetChild(i).gameObject.SetActive(false);
                havebiped = true;
            }
        }
        for (int i = 0; i < transform.childCount; i++)//하위 찾기 
        {       
            // Destroy takes effect only at the end of the frame, so this same index is still a
            // live child for the "_run" check below.
            if(transform.GetChild(i).gameObject.name.Substring(0,4)=="gain"||transform.GetChild(i).gameObject.name.Substring(0,4)=="Box0") UnityEngine.Object.Destroy(transform.GetChild(i).gameObject);

            if (transform.GetChild(i).gameObject.name.Substring(0, 4) == "_run")
            {
                transform.GetChild(i).gameObject.renderer.enabled = false;
                // With several "_run" children, the last one found wins.
                runpoint = transform.GetChild(i).gameObject;
            }
        }
       
    }

    public virtual void bright(bool IO) 
    {
        // Only true sends anything; the ui_foot object receives this object in a localpathing
        // message.
        if (IO) GameObject.FindGameObjectWithTag("gamemanager").transform.FindChild("ui_foot").gameObject.SendMessage("localpathing", gameObject);
    }

        public virtual void spacerepeat() //우리가 대응하는 물체 
        {
            // Keeps the previous reading so runmath can tell whether the player moved closer.
            olddistance = localdistance;

            // 두 오브젝트사이의 거리값
            float rundistance = 0;
            if (runpoint != null) //localpathing .. 아무값도 없지 않을때(주인공이 대응한 경로가 있을 경우)
                rundistance = Vector3.Distance(GameObject.FindGameObjectWithTag("playerspot").transform.position, runpoint.gameObject.transform.position);
            
            float markdistance = Vector3.Distance(GameObject.FindGameObjectWithTag("playerspot").transform.position , pathmark.gameObject.transform.position);
            // localdistance holds the run-point distance, not the mark distance, and stays 0 when
            // there is no runpoint.
            localdistance = rundistance;
            if (markdistance < 0.4f) GameObject.FindGameObjectWithTag("playerspot").SendMessage("nearpathrepeat", gameObject); else GameObject.FindGameObjectWithTag("playerspot").SendMessage("farpathrepeat", gameObject);
            // The threshold shrinks with difficulty: 0 gives 1.4, 1 gives 1.1 and 2 gives 0.8.
            if (markdistance < 1.4f - PlayerPrefs.GetInt("difficult") * 0.3f) runmath(); else UnityEngine.Object.Destroy(semi);
        }

        public virtual void runmath()
        {
            // num is 0 or 1.
            int num = UnityEngine.Random.Range(0, 2);
            // The body runs only for children named exactly "_runpoint", and only when
            // localdistance dropped since the previous spacerepeat.
            for (int i = 0; i < transform.childCount; i++)//number에 따라 바로 기회 주지음 
                if (transform.GetChild(i).gameObject.name == "_runpoint" && !(localdistance >= olddistance))
                {
                    // For example, pathpoint 30 with difficulty 2 becomes 32.
                    pathpoint = pathpoint+PlayerPrefs.GetInt("difficult");

                    // When semi exists and num is 1, nothing happens, because the else branch also
                    // needs semi to be null.
                    if (semi != null && num == 0) semi.SendMessage("rungo");//semi가 존재할때 num=0일시 기회
                    else if (pathpoint > (72)&&semi==null)
                    {
                        // The new semi appears at the "_runpoint" child, and pathpoint restarts at
                        // 1–19, so it must climb above 72 again before another spawn.
                        GameObject appearsemi = (GameObject)UnityEngine.Object.Instantiate((GameObject)UnityEngine.Resources.Load("prefab/appear_semi", typeof(GameObject)));
                        appearsemi.transform.position = transform.GetChild(i).transform.position;
                        semi = appearsemi;
                        pathpoint = UnityEngine.Random.Range(1, 20);
                        Debug.Log(semi.transform.position.x-GameObject.FindGameObjectWithTag("playerspot").transform.position.x);
                    }
                }
        }

    public virtual void pathing()
    {
        // Triggers an existing semi without the distance or chance checks that runmath applies.
        if (semi != null) semi.SendMessage("rungo");
    }

    public virtual void Main()
    {
    }
}
