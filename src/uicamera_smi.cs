/*
 * Shows a phone-frame clip from smi_play.swf on the overlay stage, with a blacked-out copy behind
 * it as a shadow placed 3 layout units right and 4 lower. The symbol is chosen by a type, an
 * underscore and the language preference, and the frame by a label. The frame fades in through the
 * smiswfinit coroutine. oneshotsmi shows a system message and fades it out. Both clips carry the
 * fixed names smiswf and shdswf, which thishide and trystopassent use to remove them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using pumpkin.display;
using UnityEngine;

[Serializable]
public class uicamera_smi : MonoBehaviour
{
	private float ww;

	private float hh;

	private float per_x;

	private float per_y;

	private Stage stage;

	public MovieClip smiclip;

	public MovieClip shdclip;

	public MovieClip pointbtn;

	public virtual void Start()
	{
		stage = ((MovieClipOverlayCameraBehaviour)GetComponent(typeof(MovieClipOverlayCameraBehaviour))).stage;
		ww = Screen.width;
		hh = Screen.height;
		per_x = ww/1280;
		per_y = hh/800;
	}

	public virtual void shdswfinit(MovieClip targetswf)//whole shadow part
	{
		// colorTransform is a copied Color value, so each channel is zeroed and written back; zero
		// red, green and blue turn the clip into a black silhouette.
		Color colorTransform = targetswf.colorTransform;
		colorTransform.r = 0;
		targetswf.colorTransform = colorTransform;
		colorTransform = targetswf.colorTransform;
		colorTransform.g = 0;
		targetswf.colorTransform = colorTransform;
		colorTransform = targetswf.colorTransform;
		colorTransform.b = 0;
		targetswf.colorTransform = colorTransform;
		targetswf.scaleX = per_x*2;
		targetswf.scaleY = per_y*2;
		// For example, with ww 1920 and per_x 1.5, x = 960 + 4.5 + 37.5 = 1002.
		targetswf.x = ww/2+3*per_x+25*per_x;
		targetswf.y = hh-114*per_y;
		targetswf.name = "shdswf";
		stage.addChild(targetswf);
	}

	public virtual IEnumerator smiswfinit(MovieClip targetswf)//Smart phone frame.whole
	{
		targetswf.scaleX = per_x*2;
		targetswf.scaleY = per_y*2;
		targetswf.x = ww/2+25*per_x;
		targetswf.y = hh-118*per_y;
		targetswf.name = "smiswf";
		stage.addChild(targetswf);
		// Alpha rises by 0.02·i per step: 0.42 after the first step and above 1 by the eighth
		// step, with 29 steps 0.05 s apart.
		targetswf.alpha = 0.4f;
		int i = 1;
		while (true)
		{
			if (i < 30)
			{
				targetswf.alpha = targetswf.alpha+i*0.02f;
				yield return new WaitForSeconds(0.05f);
				i++;
				continue;
			}
			break;
		}
	}

	public virtual void removeswf(string namae)
	{
		if(!RuntimeServices.EqualityOperator(stage.getChildByName(namae),null)) stage.removeChild(stage.getChildByName(namae));
	}

	public virtual void smiappear(string type, string label)
	{
		// Any frame and shadow already shown are removed before the new pair is added.
		thishide();
		shdclip = new MovieClip(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Flashs/smi_play.swf:", type), "_"), PlayerPrefs.GetString("language")));
		smiclip = new MovieClip(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Flashs/smi_play.swf:", type), "_"), PlayerPrefs.GetString("language")));
		shdclip.gotoAndStop(label);
		smiclip.gotoAndStop(label);
		shdswfinit(shdclip);
		StartCoroutine_Auto(smiswfinit(smiclip));
	}

	public virtual void itemdetailsmi(string itemname)
	{
		// The name must be at least 10 characters: for "item_food_apple", characters 5–8 give the
		// type "food" and character 10 onward gives the label "apple".
		smiappear(itemname.Substring(5, 4), itemname.Substring(10, itemname.Length-10));
	}

	public virtual void trysuccessassent(string sminame)
	{		
		smiappear(sminame.Substring(5, 4), sminame.Substring(10, sminame.Length-10));
		Debug.Log(sminame.Substring(10, sminame.Length-10));
	}

	public virtual void trystopassent()
	{
		// Has the same effect as thishide.
		if(!RuntimeServices.EqualityOperator(stage.getChildByName("smiswf"),null)) stage.removeChild(stage.getChildByName("smiswf"));
		if(!RuntimeServices.EqualityOperator(stage.getChildByName("shdswf"),null)) stage.removeChild(stage.getChildByName("shdswf"));
	}

	public virtual void thishide()
	{
		removeswf("smiswf");
		removeswf("shdswf");
	}

	public virtual IEnumerator oneshotsmi(string label) 
	{
		// Does nothing while a phone frame is already on the stage.
		if (RuntimeServices.EqualityOperator(stage.getChildByName("smiswf"), null))
		{
			shdclip = new MovieClip(RuntimeServices.op_Addition("Flashs/smi_play.swf:syst_", PlayerPrefs.GetString("language")));
			smiclip = new MovieClip(RuntimeServices.op_Addition("Flashs/smi_play.swf:syst_",PlayerPrefs.GetString("language")));
			shdclip.gotoAndStop(label);
			smiclip.gotoAndStop(label);
			shdswfinit(shdclip);
			StartCoroutine_Auto(smiswfinit(smiclip));
			// Alpha starts at 1.4 and drops 0.02 per frame, so both clips are hidden after about
			// 60 frames. smiswfinit also raises smiclip.alpha during its first 1.45 s.
			float alpha = 1.4f;
			while (alpha > 0)//오랜시간동안 갱신반복 시간차
			{
				shdclip.alpha = alpha;
				smiclip.alpha = alpha;
				yield return null;
				if (alpha < 0.2f)
				{
					thishide();
					break;
				}
				alpha -= 0.02f;
			}
		}
	}

	public virtual void Main()
	{
	}
}
