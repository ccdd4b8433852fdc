/*
 * Sends savepillarenter and savepillarexit to the object tagged ui_foot when an object named
 * playerspot enters or leaves this trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class savepillar : MonoBehaviour
{
    private GameObject footcamera;

    public virtual void Start()
    {
        footcamera = GameObject.FindGameObjectWithTag("ui_foot").gameObject;
    }

    public virtual void OnTriggerEnter(Collider other) 
    {
        if (other.gameObject.name == "playerspot") footcamera.SendMessage("savepillarenter");
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "playerspot") footcamera.SendMessage("savepillarexit");
    }

    public virtual void Main()
    {
    }

}
