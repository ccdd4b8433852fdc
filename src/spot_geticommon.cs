using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class spot_geticommon : MonoBehaviour
{
	public float previewscale;
	private Quaternion rotateorigin;
	private float yorigin;
	public float ydis;
	private Color colororigin;
	private Color colorstrong;
	private Vector3 scaleorigin;
	public string temp________________;
	public string combineobject;
	public bool com_itemcreat;
	public GameObject com_item;
	
	public virtual void Start()
	{
		if (ydis == 0)
		{
			ydis = -0.02f;
		}
		if (gameObject.name.Substring(5, 4) == "geti")
		{
			gameObject.layer = 11;
			gameObject.tag = gameObject.name.Substring(5, 4).ToString();
		}
		scaleorigin = transform.localScale;
		colororigin = renderer.materials[0].GetColor("_Color");
		colorstrong = colororigin;
		colorstrong.r = 1;
		colorstrong.g = 1;
		colorstrong.b = 1;
		if (previewscale == 0 || previewscale == null)
		{
			previewscale = 50;
		}
	}
	
	public virtual void bright( bool IO )
	{
		if (IO)
		{
			renderer.materials[0].SetColor("_Color", colorstrong);
			GameObject.FindGameObjectWithTag("ui_hand").SendMessage("localspoting", gameObject);
		}
		else
		{
			renderer.materials[0].SetColor("_Color", colororigin);
		}
	}
	
	public virtual void spacerepeat()
	{
		float distance = Vector3.Distance(GameObject.FindGameObjectWithTag("playerspot").transform.position, gameObject.transform.position);
		if (distance < 0.4f)
		{
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("nearitemrepeat", gameObject);
		}
		else
		{
			GameObject.FindGameObjectWithTag("playerspot").SendMessage("faritemrepeat", gameObject);
		}
	}
	
	public virtual void previews()
	{
		float ec = previewscale / 100;
		Vector3 ed = transform.localScale;
		float ee;
		Vector3 ef;
		float el;
		Vector3 em;
		float en;
		ed.x = en = ec;
		Vector3 eo;
		transform.localScale = eo = ed;
		ee = previewscale / 100;
		ef = transform.localScale;
		float ep;
		ef.y = ep = ee;
		Vector3 eq;
		transform.localScale = eq = ef;
		el = previewscale / 100;
		em = transform.localScale;
		float er;
		em.z = er = el;
		Vector3 es;
		transform.localScale = es = em;
	}
	
	public virtual void keeped()
	{
		float ch = previewscale / 100;
		Vector3 ci = transform.localScale;
		float cj;
		Vector3 ck;
		float cp;
		Vector3 cq;
		float cr;
		ci.x = cr = ch;
		Vector3 cs;
		transform.localScale = cs = ci;
		cj = previewscale / 100;
		ck = transform.localScale;
		float ct;
		ck.y = ct = cj;
		Vector3 cu;
		transform.localScale = cu = ck;
		cp = previewscale / 100;
		cq = transform.localScale;
		float cv;
		cq.z = cv = cp;
		Vector3 cw;
		transform.localScale = cw = cq;
		rotateorigin = transform.rotation;
	}
	
	public virtual void droped()
	{
		GameObject.FindGameObjectWithTag("playerspot").SendMessage("faritemrepeat", gameObject);
		transform.localScale = scaleorigin;
		float y = GameObject.FindGameObjectWithTag("playerspot").transform.position.x;
		Vector3 dg = transform.position;
		float dh;
		Vector3 di;
		float ds;
		Vector3 dt;
		float dx;
		dg.x = dx = y;
		Vector3 dy;
		transform.position = dy = dg;
		dh = GameObject.FindGameObjectWithTag("playerspot").transform.position.y - ydis;
		di = transform.position;
		float dz;
		di.y = dz = dh;
		Vector3 ea;
		transform.position = ea = di;
		ds = GameObject.FindGameObjectWithTag("playerspot").transform.position.z;
		dt = transform.position;
		float eb;
		dt.z = eb = ds;
		Vector3 ec;
		transform.position = ec = dt;
		transform.rotation = rotateorigin;
		renderer.materials[0].SetColor("_Color", colororigin);
		GameObject.FindGameObjectWithTag("playerspot").SendMessage("nearitemrepeat", gameObject);
	}
	
	public virtual void statesave( float slot )
	{
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_x"), transform.position.x);
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_y"), transform.position.y);
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_z"), transform.position.z);
		PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent"), transform.parent.gameObject.name);
		Debug.Log(PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent")).Substring(0, 4));
	}
	
	public virtual IEnumerator stateload( float slot )
	{
		if (PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent")).Substring(0, 4).ToString() == "road")
		{
			string parentname = PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent"));
			GameObject[] roads = GameObject.FindGameObjectsWithTag("road");
			for (int i = 0; i < roads.Length; ++i)
			{
				if (roads[i].name == parentname)
				{
					transform.parent = roads[i].transform;
					break;
				}
			}
		}
		else if (PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent")) == "sourceready")
		{
			transform.parent = GameObject.FindGameObjectWithTag("sourceready").transform;
		}
		else
		{
			keeped();
			transform.parent = GameObject.FindGameObjectWithTag(PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent")).Substring(0, 5)).gameObject.transform;
			GameObject.FindGameObjectWithTag(PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent")).Substring(0, 5)).gameObject.transform.parent.SendMessage(RuntimeServices.op_Addition("success", GameObject.FindGameObjectWithTag(PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_parent")).Substring(0, 5)).gameObject.name), gameObject);
			yield return new WaitForSeconds(0.2f);
		}
		float ah;
		float ju = ah = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_x"));
		Vector3 jv;
		Vector3 aa = jv = transform.position;
		float ba;
		aa.x = ba = ju;
		Vector3 bb;
		transform.position = bb = aa;
		float ad;
		float jw = ad = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_y"));
		Vector3 jx;
		Vector3 ac = jx = transform.position;
		float bc;
		ac.y = bc = jw;
		Vector3 bd;
		transform.position = bd = ac;
		float ai;
		float jy = ai = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition(slot.ToString(), this.name), "_z"));
		Vector3 jz;
		Vector3 ae = jz = transform.position;
		float bf;
		ae.z = bf = jy;
		Vector3 bg;
		transform.position = bg = ae;
	}
	
	virtual public void Main()
	{
	}
}
