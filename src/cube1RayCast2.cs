/*
 * Each frame casts a 5000-unit ray forward from this object. When Constants.fireCheck is set and
 * the first collider hit has one of the tags "1" to "32", it destroys that object, spawns an
 * explosion prefab there and sets the matching objective flag in Constants. When
 * Constants.callCheck is also set, cannonSceneTransition reads the current level number and the
 * highest objective flag already set. It then shows the next jet or helicopter object and
 * decrements a shared counter, or finishes the level. On certain objectives of levels 7, 8 and 10
 * it instead starts a chain of three timed steps that fades the camera, swaps cameras and guns,
 * shows the humvee and finally restores the user controls.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// MonoBehaviour whose inspector references must all be assigned in the scene, because the
/// transition and fade code calls SetActive on them with no null checks.
/// </summary>
public class cube1RayCast2 : MonoBehaviour {
	
	
	/// <summary>
	/// Hidden in the completion branch of every level, and again at the end of the fade chain in
	/// FadeToCamera2.
	/// </summary>
	public GameObject cannonCanvas;
	/// <summary>
	/// Switched on only in FadeToCamera2, the last step of the fade chain.
	/// </summary>
	public GameObject userControls;
	/// <summary>
	/// Switched off in FadeToCar after the first fade, except on levels 7, 8 and 10, where it keeps
	/// its current state. Its active state is logged right after.
	/// </summary>
	public GameObject cameraToVanish;
	/// <summary>
	/// Switched on in FadeToCar on every level that reaches the fade chain, together with
	/// gunToAppear and humvee.
	/// </summary>
	public GameObject cameraToAppear;
	/// <summary>
	/// Switched off under the same level condition as cameraToVanish.
	/// </summary>
	public GameObject gunToVanish;
	public GameObject gunToAppear;
	/// <summary>
	/// Activated in FadeToCar while the screen is still partly covered by the first fade.
	/// </summary>
	public GameObject humvee;
	/// <summary>
	/// Switched off in FadeToCamera2 once the final fade has begun.
	/// </summary>
	public GameObject redDestination;
	/// <summary>
	/// Switched on in FadeToCamera2 together with userControls.
	/// </summary>
	public GameObject firstTarget;
	/// <summary>
	/// Prefab cloned at each destroyed target. Every clone is destroyed 3 seconds after it spawns,
	/// so its effect must play within that time.
	/// </summary>
	public GameObject explosion;
	/// <summary>
	/// Indexed directly by level and objective in cannonSceneTransition. Levels 9 and 10 read up to
	/// jets[9], so the array needs at least ten elements there, or SetActive throws
	/// IndexOutOfRangeException. Level 1 never reads it.
	/// </summary>
	public GameObject[] jets;
	/// <summary>
	/// Same indexing rule as jets: level 1 reads only helis[0], while levels 9 and 10 read up to
	/// helis[9]. Entries are scene objects that SetActive(true) reveals.
	/// </summary>
	public GameObject[] helis;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Filled by Physics.Raycast below and read only when the cast returns true.
		RaycastHit hit;
		
		
		// World-space forward of this object, the same as transform.forward. The ray starts at
		// this object's pivot, so it follows the object's rotation every frame.
		Vector3 fwd=transform.TransformDirection(Vector3.forward);
		// Editor-only line drawn for one frame. Its length of 5000 matches the raycast distance,
		// so the green line shows the exact reach of the check.
		Debug.DrawRay (transform.position, fwd*5000, Color.green);


		// Reports only the nearest collider within 5000 units, so a tagged target behind any other
		// collider is never hit. The default layer mask also skips objects on the Ignore Raycast
		// layer.
		if(Physics.Raycast(transform.position, fwd, out hit, 5000)){
			// Runs on every frame the ray touches any collider, whether or not firing is active.
			Debug.Log("Tag of object is" + hit.collider.tag);
			//condition for cube1
			if(hit.collider.tag == "1" && Constants.fireCheck){
			
                // Removal is delayed 0.2 seconds, so the ray can keep hitting this collider on the
                // next few frames. Setting the same flag again changes nothing, and the callCheck
                // guard below limits the transition to one call.
                Destroy (hit.collider.gameObject, 0.2f);
                // The new Vector3 copies the position component by component, which equals
                // hit.transform.position. hit.transform is the attached Rigidbody's transform when
                // there is one, otherwise the collider's, so the explosion appears at that pivot
                // with that rotation.
                Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
                // Static flag that cannonSceneTransition reads to choose what comes next. Nothing
                // in this class ever clears it.
                Constants.firstObjectiveCheck = true;
                // The transition runs only while other code has callCheck set. A hit when
                // callCheck is false still records the objective but triggers nothing.
                if(Constants.callCheck){
					
					// The flag above is already set when this call runs, so the transition counts
					// this objective. Example, tag "1" on level 1: firstObjectiveCheck is true and
					// secondObjectiveCheck is false, so it shows helis[0] and decrements
					// JetsCount.
					cannonSceneTransition();
					// Cleared only after the transition returns, so each set of callCheck yields
					// exactly one transition.
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "2" && Constants.fireCheck){
				
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				// Example, level 1 with this flag set: the transition marks the level complete,
				// hides cannonCanvas and decrements HeliCount.
				Constants.secondObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			else if(hit.collider.tag == "3" && Constants.fireCheck){
				
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				// Final objective of level 2. On level 3 it leads to helis[1].
				Constants.thirdObjectiveCheck = true;
				if(Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}

			}
			
			else if(hit.collider.tag == "4" && Constants.fireCheck){
				
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.fourthObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "5" && Constants.fireCheck){
				
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				// Final objective of level 3.
				Constants.fifthObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}

            else if (hit.collider.tag == "6" && Constants.fireCheck) {

                Destroy (hit.collider.gameObject, 0.2f);
                Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
                // On level 7, if objectives seven to thirteen are still unset, the transition
                // starts the camera fade instead of showing an aircraft.
                Constants.sixthObjectiveCheck = true;
                if (Constants.callCheck) {
					
					cannonSceneTransition ();
					Constants.callCheck = false;
				}
				
			}
			
			else if(hit.collider.tag == "7" && Constants.fireCheck){
				
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.seventhObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "8" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				// Final objective of level 4.
				Constants.eighthObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}

			}
			
			else if(hit.collider.tag == "9" && Constants.fireCheck){
				
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				// On level 8, if flags ten to nineteen are still unset, this objective triggers
				// the fade chain.
				Constants.ninthObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "10" && Constants.fireCheck){
				
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.tenthObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			//Destroy the level 2 builds
			
			else if(hit.collider.tag == "11" && Constants.fireCheck){
				
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				// Final objective of level 5. On levels 6 and 7 it leads to jets[6] and jets[3]
				// respectively.
				Constants.eleventhObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "12" && Constants.fireCheck){
				
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				// The flag name is used as spelled. Levels 6 through 10 read it.
				Constants.twelvethObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "13" && Constants.fireCheck){
				
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				// Final objective of level 7.
				Constants.thirteenObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "14" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				// Final objective of level 6. On level 10 it is the objective that starts the fade
				// chain.
				Constants.fourteenObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
					
				}
			}
			
			else if(hit.collider.tag == "15" && Constants.fireCheck){
				
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.fifteenObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "16" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.sixteenObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "17" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.seventeenObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "18" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.eighteenObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "19" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				// Final objective of level 8.
				Constants.nineteenObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "20" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				// Final objective of level 9.
				Constants.twentyObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
				
			}
			
			//level 2 done
			//level 3
			else if(hit.collider.tag == "21" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				// Only level 10 reads flags twenty-one to thirty-two in the transition.
				Constants.twentyOneObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "22" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.twentyTwoObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "23" && Constants.fireCheck){
				
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.twentyThreeObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "24" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.twentyFourObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "25" && Constants.fireCheck){
				
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.twentyFiveObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "26" && Constants.fireCheck){
				
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.twentySixObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "27" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.twentySevenObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "28" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.twentyEightObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "29" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.twentyNineObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "30" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				// The flags for tags "30" to "32" start with a capital letter. The level 10 case
				// reads them under exactly these names.
				Constants.ThirtyObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "31" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				Constants.ThirtyOneObjectiveCheck = true;
				if (Constants.callCheck){
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
			
			else if(hit.collider.tag == "32" && Constants.fireCheck){
				Destroy (hit.collider.gameObject, 0.2f);
				Destroy (Instantiate (explosion, new Vector3 (hit.transform.position.x, hit.transform.position.y, hit.transform.position.z), hit.transform.rotation), 3.0f);
				// Final objective of level 10.
				Constants.ThirtyTwoObjectiveCheck = true;
				if (Constants.callCheck){
					
					cannonSceneTransition();
					Constants.callCheck = false;
				}
			}
		}


	}
	
	/// <summary>
	/// Decrements Constants.HeliCount by exactly one. The loop bound of 1 gives a single pass, with
	/// i equal to 0.
	/// </summary>
	void subtractJetCounter(){
		for(int i=0; i<1;i++){
			Constants.HeliCount--;
		}
	}
	
	/// <summary>
	/// Decrements Constants.JetsCount by exactly one, using the same single-pass loop.
	/// </summary>
	void subtractHeliCounter(){
		for(int i=0; i<1; i++){
			Constants.JetsCount--;
		}
	}
	
	/// <summary>
	/// Each case tests objective flags from the level's final one downward in an else-if chain, so
	/// only the highest flag already set acts, and one branch at most runs per call. Every branch
	/// decrements either JetsCount or HeliCount by one. When none of the level's flags is set, the
	/// call does nothing.
	/// </summary>
	public void cannonSceneTransition(){
		
		// Only level numbers 1 to 10 have cases.
		switch(Constants.LevelNumber){
			
		case 1:
			if(Constants.secondObjectiveCheck){
				// Completion branch: sets isLevelComplete and hides the cannon canvas. It does not
				// disable this ray, which keeps running every frame.
				Constants.isLevelComplete = true;
				cannonCanvas.SetActive(false);
				Constants.HeliCount--;
				
			}
			else if (Constants.firstObjectiveCheck){
				// Reached on level 1 while only the first objective is done.
				helis[0].SetActive(true);
				Constants.JetsCount--;
			}	
			break;
		
		case 2:
			// Example, level 2 with only the first flag set: the chain falls through to jets[1]
			// and decrements JetsCount.
			if(Constants.thirdObjectiveCheck){
				Constants.isLevelComplete = true;
				cannonCanvas.SetActive(false);
				Constants.HeliCount--;
			}
			else if(Constants.secondObjectiveCheck){
				helis[0].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.firstObjectiveCheck){
				jets[1].SetActive(true);
				Constants.JetsCount--;
			}
			break;
			
		case 3:
			// Level 3 alternates helicopters and jets as objectives one to four fall, then
			// completes on the fifth.
			if(Constants.fifthObjectiveCheck){
				Constants.isLevelComplete = true;
				cannonCanvas.SetActive(false);
				Constants.HeliCount--;
			}
			else if(Constants.fourthObjectiveCheck){
				helis[2].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.thirdObjectiveCheck){
				helis[1].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.secondObjectiveCheck){
				jets[1].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.firstObjectiveCheck){
				helis[0].SetActive(true);
				Constants.JetsCount--;
			}
			break;
			
		case 4:
			// Level 4 completes on the eighth objective. Each earlier objective reveals one
			// aircraft from jets[1..3] or helis[0..3].
			if(Constants.eighthObjectiveCheck){
				Constants.isLevelComplete = true;
				cannonCanvas.SetActive(false);
				Constants.HeliCount--;
			}
			else if(Constants.seventhObjectiveCheck){
				helis[3].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.sixthObjectiveCheck){
				jets[3].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.fifthObjectiveCheck){
				helis[2].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.fourthObjectiveCheck){
				jets[2].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.thirdObjectiveCheck){
				helis[1].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.secondObjectiveCheck){
				helis[0].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.firstObjectiveCheck){
				jets[1].SetActive(true);
				Constants.JetsCount--;
			}
			break;
			
		case 5:
			// Level 5 completes on the eleventh objective. Its completion branch decrements
			// JetsCount, not HeliCount.
			if(Constants.eleventhObjectiveCheck){
				Constants.isLevelComplete = true;
				cannonCanvas.SetActive(false);
				Constants.JetsCount--;
			}
			else if(Constants.tenthObjectiveCheck){
				jets[5].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.ninthObjectiveCheck){
				helis[4].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.eighthObjectiveCheck){
				jets[4].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.seventhObjectiveCheck){
				helis[3].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.sixthObjectiveCheck){
				helis[2].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.fifthObjectiveCheck){
				jets[3].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.fourthObjectiveCheck){
				jets[2].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.thirdObjectiveCheck){
				helis[1].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.secondObjectiveCheck){
				jets[1].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.firstObjectiveCheck){
				helis[0].SetActive(true);
				Constants.JetsCount--;
			}
			break;
			
		case 6:
			// Level 6 completes on the fourteenth objective. A call with only the first flag set
			// reaches the bottom branch and shows jets[1].
			if(Constants.fourteenObjectiveCheck){
				Constants.isLevelComplete = true;
				cannonCanvas.SetActive(false);
				Constants.HeliCount--;
			}
			else if(Constants.thirteenObjectiveCheck){
				helis[6].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.twelvethObjectiveCheck){
				helis[5].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.eleventhObjectiveCheck){
				jets[6].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.tenthObjectiveCheck){
				jets[5].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.ninthObjectiveCheck){
				helis[4].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.eighthObjectiveCheck){
				helis[3].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.seventhObjectiveCheck){
				jets[4].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.sixthObjectiveCheck){
				jets[3].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.fifthObjectiveCheck){
				helis[2].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.fourthObjectiveCheck){
				helis[1].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.thirdObjectiveCheck){
				helis[0].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.secondObjectiveCheck){
				jets[2].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.firstObjectiveCheck){
				jets[1].SetActive(true);
				Constants.JetsCount--;
			}
			break;
			
		case 7:
			// Level 7 completes on the thirteenth objective. The sixth objective starts the fade
			// chain and sets Level7SecondObjCheck.
			if(Constants.thirteenObjectiveCheck){
				Constants.isLevelComplete = true;
				cannonCanvas.SetActive(false);
				Constants.HeliCount--;
			}
			else if(Constants.twelvethObjectiveCheck){
				helis[2].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.eleventhObjectiveCheck){
				jets[3].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.tenthObjectiveCheck){
				helis[1].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.ninthObjectiveCheck){
				helis[0].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.eighthObjectiveCheck){
				jets[2].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.seventhObjectiveCheck){
				jets[1].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.sixthObjectiveCheck){
				// FadeToCamera returns at once, and the swap runs in coroutines over about five
				// seconds. The next lines here run in the same frame.
				FadeToCamera();
				// Set as the fade starts, before any camera or gun object is swapped.
				Constants.Level7SecondObjCheck = true;
				Constants.HeliCount--;
			}
			else if(Constants.fifthObjectiveCheck){
				helis[2].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.fourthObjectiveCheck){
				helis[1].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.thirdObjectiveCheck){
				helis[0].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.secondObjectiveCheck){
				jets[2].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.firstObjectiveCheck){
				jets[1].SetActive(true);
				Constants.JetsCount--;
			}
			break;
			
		case 8:
			// Level 8 completes on the nineteenth objective, and the ninth objective starts the
			// fade. Branches below the ninth reuse objects from branches above it; for example,
			// jets[4] appears for both the eighteenth and the eighth objective.
			if(Constants.nineteenObjectiveCheck){
				Constants.isLevelComplete = true;
				cannonCanvas.SetActive(false);
				Constants.JetsCount--;
			}
			else if(Constants.eighteenObjectiveCheck){
				jets[4].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.seventeenObjectiveCheck){
				helis[4].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.sixteenObjectiveCheck){
				jets[3].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.fifteenObjectiveCheck){
				helis[3].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.fourteenObjectiveCheck){
				jets[2].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.thirteenObjectiveCheck){
				helis[2].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.twelvethObjectiveCheck){
				jets[1].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.eleventhObjectiveCheck){
				helis[1].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.tenthObjectiveCheck){
				jets[0].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.ninthObjectiveCheck){
				// Same fade start as on level 7, and it sets the same Level7SecondObjCheck flag.
				FadeToCamera();
				Constants.Level7SecondObjCheck = true;
				Constants.JetsCount--;
			}
			else if(Constants.eighthObjectiveCheck){
				jets[4].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.seventhObjectiveCheck){
				helis[3].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.sixthObjectiveCheck){
				jets[3].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.fifthObjectiveCheck){
				helis[2].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.fourthObjectiveCheck){
				jets[2].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.thirdObjectiveCheck){
				helis[1].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.secondObjectiveCheck){
				jets[1].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.firstObjectiveCheck){
				helis[0].SetActive(true);
				Constants.JetsCount--;
			}
			break;
			
		case 9:
			// Level 9 has no fade branch. It completes on the twentieth objective and reads jets
			// and helis up to index 9.
			if(Constants.twentyObjectiveCheck){
				Constants.isLevelComplete = true;
				cannonCanvas.SetActive(false);
				Constants.JetsCount--;
			}
			else if(Constants.nineteenObjectiveCheck){
				jets[9].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.eighteenObjectiveCheck){
				jets[8].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.seventeenObjectiveCheck){
				jets[7].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.sixteenObjectiveCheck){
				helis[9].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.fifteenObjectiveCheck){
				helis[8].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.fourteenObjectiveCheck){
				helis[7].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.thirteenObjectiveCheck){
				helis[6].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.twelvethObjectiveCheck){
				helis[5].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.eleventhObjectiveCheck){
				jets[6].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.tenthObjectiveCheck){
				jets[5].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.ninthObjectiveCheck){
				helis[4].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.eighthObjectiveCheck){
				helis[3].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.seventhObjectiveCheck){
				jets[4].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.sixthObjectiveCheck){
				jets[3].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.fifthObjectiveCheck){
				helis[2].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.fourthObjectiveCheck){
				helis[1].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.thirdObjectiveCheck){
				helis[0].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.secondObjectiveCheck){
				jets[2].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.firstObjectiveCheck){
				jets[1].SetActive(true);
				Constants.JetsCount--;
			}
			break;
			
		case 10:
			// Level 10 has the longest chain, covering all 32 flags. It completes on
			// ThirtyTwoObjectiveCheck and fades on the fourteenth objective.
			if(Constants.ThirtyTwoObjectiveCheck){
				Constants.isLevelComplete = true;
				cannonCanvas.SetActive(false);
				Constants.HeliCount--;
			}
			else if(Constants.ThirtyOneObjectiveCheck){
				helis[9].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.ThirtyObjectiveCheck){
				helis[8].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.twentyNineObjectiveCheck){
				jets[7].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.twentyEightObjectiveCheck){
				helis[7].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.twentySevenObjectiveCheck){
				jets[6].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.twentySixObjectiveCheck){
				helis[6].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.twentyFiveObjectiveCheck){
				jets[5].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.twentyFourObjectiveCheck){
				helis[5].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.twentyThreeObjectiveCheck){
				jets[4].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.twentyTwoObjectiveCheck){
				helis[4].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.twentyOneObjectiveCheck){
				jets[3].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.twentyObjectiveCheck){
				helis[3].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.nineteenObjectiveCheck){
				jets[2].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.eighteenObjectiveCheck){
				helis[2].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.seventeenObjectiveCheck){
				jets[1].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.sixteenObjectiveCheck){
				helis[1].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.fifteenObjectiveCheck){
				jets[0].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.fourteenObjectiveCheck){
				// Same fade start as on levels 7 and 8.
				FadeToCamera();
				Constants.Level7SecondObjCheck = true;
				Constants.HeliCount--;
			}
			else if(Constants.thirteenObjectiveCheck){
				helis[6].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.twelvethObjectiveCheck){
				jets[6].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.eleventhObjectiveCheck){
				helis[5].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.tenthObjectiveCheck){
				jets[5].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.ninthObjectiveCheck){
				helis[4].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.eighthObjectiveCheck){
				jets[4].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.seventhObjectiveCheck){
				helis[3].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.sixthObjectiveCheck){
				jets[3].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.fifthObjectiveCheck){
				helis[2].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.fourthObjectiveCheck){
				jets[2].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.thirdObjectiveCheck){
				helis[1].SetActive(true);
				Constants.JetsCount--;
			}
			else if(Constants.secondObjectiveCheck){
				jets[1].SetActive(true);
				Constants.HeliCount--;
			}
			else if(Constants.firstObjectiveCheck){
				helis[0].SetActive(true);
				Constants.JetsCount--;
			}
			break;
			
		// Any other level number leaves every counter and object unchanged.
		default: 
			break;
			
		}
		
	}
	
	
	/// <summary>
	/// First step of the fade chain. CameraFadeAdd creates iTween's full-screen fade overlay, and
	/// CameraFadeTo ramps its opacity to 0.4 over 2 seconds. Timeline: this runs at t=0, FadeToCar
	/// at t=2, FadeToCamera2 at t=4, and the overlay is cleared by t=5.
	/// </summary>
	private void FadeToCamera(){
		
		Debug.Log("inside FadeToCamera");
		
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(iTween.Hash("amount",0.40f, "time",2f));
		// Cleared as soon as the fade starts, before any object is swapped.
		Constants.cannonSceneCheck = false;
		// The 2-second wait matches the fade time above, so the swap happens once the overlay
		// reaches 0.4. The coroutines belong to this component, so deactivating its GameObject
		// stops the chain partway.
		StartCoroutine(FadeToCar(2f));
	}
	
	
	/// <summary>
	/// Second step of the chain: waits waitTime seconds, swaps the active objects, then starts the
	/// final step.
	/// </summary>
	private IEnumerator FadeToCar(float waitTime) {
		
		yield return new WaitForSeconds(waitTime);
		
		Debug.Log("inside FadeToCar");
		
		// On levels 7, 8 and 10 this block is empty, so cameraToVanish and gunToVanish keep their
		// state. Any other level number switches them off.
		if (Constants.LevelNumber == 7 || Constants.LevelNumber == 8 || Constants.LevelNumber == 10){
			
		}
		else{
			
			cameraToVanish.SetActive(false);
			gunToVanish.SetActive(false);
		}
		
		
		// These three activations happen on every level number, while the overlay still dims the
		// screen.
		humvee.SetActive(true);
		cameraToAppear.SetActive(true);
		gunToAppear.SetActive(true);
		
		// CameraFadeFrom starts the overlay at full opacity (amount 1.0) and animates it back over
		// 2 seconds, revealing the newly active camera.
		iTween.CameraFadeFrom(iTween.Hash("amount",1.0f, "time", 2f));
		
		// Logs whether cameraToVanish is still active in the hierarchy. On levels 7, 8 and 10 it
		// keeps whatever state it had before.
		Debug.Log("Active? " + cameraToVanish.activeInHierarchy);
		// Another 2-second wait, matching the fade above, before the last step.
		StartCoroutine(FadeToCamera2(2f));	
		
		
	}
	
	/// <summary>
	/// Final step of the chain. It runs waitTime seconds after FadeToCar has swapped the objects.
	/// </summary>
	private IEnumerator FadeToCamera2(float waitTime) {
		
		yield return new WaitForSeconds(waitTime);
		Debug.Log("inside FadeToCamera2");
		
		// Calls CameraFadeAdd again before fading to amount 0 over 1 second, which clears the
		// overlay completely.
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(iTween.Hash("amount",0.0f, "time",1f));
		
		// Hands control back to the player: the red destination and cannon canvas hide, and the
		// first target and user controls appear.
		redDestination.SetActive(false);
		cannonCanvas.SetActive(false);
		firstTarget.SetActive(true);
		userControls.SetActive(true);
		
	}
}
