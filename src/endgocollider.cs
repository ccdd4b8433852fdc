/*
 * Ends the level when the object named playerspot enters or leaves this trigger while north or
 * south has a first child named spot_geti_screw. It records the clear, then loads scene index 2.
 */
using UnityEngine;

[System.Serializable]
public class endgocollider : MonoBehaviour
{
	public GameObject north;
	public GameObject south;

	public virtual void OnTriggerEnter(Collider other)
   {
      if (other.gameObject.name == "playerspot" && north.transform.childCount > 0 && north.transform.GetChild(0).gameObject.name == "spot_geti_screw")
      {
         clearlogic();
         Application.LoadLevel(2);
      }
		if (other.gameObject.name == "playerspot" && south.transform.childCount > 0 && south.transform.GetChild(0).gameObject.name == "spot_geti_screw")
		{
			clearlogic();
			Application.LoadLevel(2);
		}
    }
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "playerspot" && north.transform.childCount > 0 && north.transform.GetChild(0).gameObject.name == "spot_geti_screw")
		{
			clearlogic();
			Application.LoadLevel(2);
		}
		if (other.gameObject.name == "playerspot" && south.transform.childCount > 0 && south.transform.GetChild(0).gameObject.name == "spot_geti_screw")
		{
			clearlogic();
			Application.LoadLevel(2);
		}
	}
	public virtual void clearlogic()
	{
		// Raises clearnumber to difficulty plus one but never lowers it: difficult 1 over
		// clearnumber 1 stores 2, while difficult 0 over 2 leaves 2. Missing keys read as 0.
		if ((PlayerPrefs.GetInt("difficult") + 1) > PlayerPrefs.GetInt("clearnumber"))
		{
			PlayerPrefs.SetInt("clearnumber", PlayerPrefs.GetInt("difficult") + 1);
		}
	}
}
