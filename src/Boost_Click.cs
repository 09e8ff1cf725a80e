/*
 * Runs a nitro boost from a UI press: a press sets the boost flag, starts a three-second timer
 * and, if at least 0.15 of the gauge remains, plays a nitro effect. While the flag is set, each
 * frame drains the gauge and raises motion blur toward 0.75, and afterwards the blur eases back to
 * 0.1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class Boost_Click : MonoBehaviour {
				
				public GameObject Player;
				public GameObject Blur_Handler;
				public Animation ref_anim;
				public bool Boost_Is_Press;
				private float Next_Time = 0.1f, Temp_Time;
				
				public Image Nitro_Value;
				private float Blur_Val;
				
				public AudioClip Nitro_Sound;
				
				public UISprite Sprite_Color;
				
				// Use this for initialization
				void Start () {
								
				}
				
				// Update is called once per frame
				void Update () {
								
								if (Boost_Is_Press) {
												
												// The drain is per frame, not per second: at 60 fps
												// a full gauge empties in about 1.7 seconds.
												Nitro_Value.fillAmount = Nitro_Value.fillAmount - 0.01f;
												
												// At 0.35 per second, blur climbs from 0.1 to 0.75
												// in about 1.9 seconds.
												Blur_Handler.GetComponent<MotionBlur> ().blurAmount = Mathf.MoveTowards (Blur_Handler.GetComponent<MotionBlur> ().blurAmount, 0.75f, Time.deltaTime * 0.35f);
								} else if (Blur_Handler.GetComponent<MotionBlur> ().blurAmount > 0.1f) {
												
												Blur_Handler.GetComponent<MotionBlur> ().blurAmount = Mathf.MoveTowards (Blur_Handler.GetComponent<MotionBlur> ().blurAmount, 0.1f, Time.deltaTime * 0.35f);
								}
				}

				void OnClick(){

				}
	
				void OnPress (bool is_press){

								if (is_press) {
												Boost_Is_Press = true;
												
												// Each press starts its own timer, so an earlier
												// press's timer can end a later boost.
												StartCoroutine (Make_It_False (3));
												if (Nitro_Value.fillAmount >= 0.15) {
																AudioSource.PlayClipAtPoint (Nitro_Sound, Camera.main.transform.position);
												}
								}


								print ("is press : " + is_press);

				}
				
				public void prssedState(bool is_press){
								if (is_press) {
										
												Boost_Is_Press = true;

												StartCoroutine (Make_It_False (3));
												// The 0.15 check gates only the sound and wheelie;
												// the flag and the drain start anyway.
												if (Nitro_Value.fillAmount >= 0.15) {
														Singleton<GameController>.Instance.soundController.bikeNitroSound ();
														ref_anim.Play ("wheelie");
												}
										
								}
				}
				
				public void diableState(){
				
				}
				
				
				IEnumerator Make_It_False(float sec) {
								
								yield return new WaitForSeconds (sec);
								Boost_Is_Press = false;
								// Zeroing the gauge means one boost uses it all up, whatever fill
								// was left.
								Nitro_Value.fillAmount = 0;
				}
}
