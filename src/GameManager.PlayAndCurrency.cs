/*
 * Runs the in-play part of the game manager: it lays out pooled holes and background panels as the
 * hot object sinks, moves that object each frame, and tracks tutorial, hiscore and per-100-unit
 * layer progress. It also animates changes to the two currency counters. Spawning recycles pooled
 * children by moving the first child to the end and placing it below the deepest one, so each pool
 * works as a rolling queue. Update reads the object's depth to trigger background recycling and
 * speed increases, and calls EndGame once heatFloat is zero or below. Currency changes go through
 * ModifyCurrency and ModifySpecialCurrency, which save to PlayerPrefs and then start a coroutine
 * that counts the shown number toward the stored value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;



public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// With start true, this reactivates each inactive pooled hole and lays them out downward from
	/// a base depth. With start false, it moves the first child to the end and places it one random
	/// gap below the previous hole. In both paths, a hole landing within 5 units of the next
	/// multiple of 100 is snapped onto it and gets that value as its height gain. Example: y =
	/// -97.4 with hundreds 100 passes -97.4 &lt;= -95 and &gt;= -105, so y becomes -100, gain
	/// becomes 100 and hundreds becomes 200.
	/// </summary>
	public void SpawnCollectibles (bool start)
	{
		if (start) {
			bool firstOneWasChanged = false;
			// hundreds holds the depth of the next layer boundary as a positive number; every snap
			// advances it by 100.
			hundreds = 100;
			if (hasCompletedTutorial) {
				// A fresh layout measures its first gap from -5, or from -25 when the tutorial has
				// not been completed.
				collectibleYposition = -5;
			} else {
				collectibleYposition = -25;
			}
			// Starts true so the first hole placed is flagged as first of its layer; the flag is
			// cleared after every ResetHole.
			firstHoleOfTheLayer = true;
			nextHoleIsFirstOfTheLayer = false;
			foreach (Transform child in collectiblesHolder.transform) {
				if (!child.gameObject.activeInHierarchy) {
					child.gameObject.SetActive (true);
					// firstOneWasChanged becomes true only if child 0 itself was inactive.
					// Iteration starts at index 0, so in that case every hole reactivated in this
					// pass gets a fixed 5-unit gap; otherwise each gap is random in 3–5.
					if (child.GetSiblingIndex () == 0) {
						firstOneWasChanged = true;
					}
					if (firstOneWasChanged) {
						collectibleYposition -= 5.0f;
					} else {
						collectibleYposition -= Random.Range (3f, 5f);

					}
					int gainFromHeight = 0;
				
					// A snap on the previous hole sets nextHoleIsFirstOfTheLayer, so the hole
					// after the snapped one is the one flagged as first of the new layer.
					if (nextHoleIsFirstOfTheLayer) {
						nextHoleIsFirstOfTheLayer = false;
						firstHoleOfTheLayer = true;
					}
					if (collectibleYposition <= -(hundreds - 5) && collectibleYposition >= -(hundreds + 5)) {
						collectibleYposition = -hundreds;
						gainFromHeight = hundreds;
						hundreds += 100;
						nextHoleIsFirstOfTheLayer = true;
					}
				
					// Horizontal position is random in [-2.5, 2.5]; the depth is the running
					// collectibleYposition.
					child.position = new Vector2 (Random.Range (-2.5f, 2.5f), collectibleYposition);
					child.GetComponent<HoleScript> ().ResetHole (gainFromHeight, firstHoleOfTheLayer, "Empty");
					firstHoleOfTheLayer = false;
				}

			}
		} else {
			// Recycles the top pooled hole. Making it the last sibling keeps index 0 pointing at
			// the next hole to recycle.
			Transform newChild = collectiblesHolder.transform.GetChild (0);
			newChild.SetAsLastSibling ();

			newChild.gameObject.SetActive (true);
			float min = 3;
			float max = 5;
			// Gaps widen with depth. At currentLayer 10 the range is 3.1 to 5.2 instead of 3 to 5.
			min += 0.010f * currentLayer;
			max += 0.020f * currentLayer;
			collectibleYposition -= Random.Range (min, max);
			int gainFromHeight = 0;

			if (nextHoleIsFirstOfTheLayer) {
				nextHoleIsFirstOfTheLayer = false;
				firstHoleOfTheLayer = true;
			}

			if (collectibleYposition <= -(hundreds - 5) && collectibleYposition >= -(hundreds + 5)) {
				collectibleYposition = -hundreds;
				gainFromHeight = hundreds;
				hundreds += 100;
				nextHoleIsFirstOfTheLayer = true;
			}

			newChild.position = new Vector2 (Random.Range (-2.5f, 2.5f), collectibleYposition);
			newChild.GetComponent<HoleScript> ().ResetHole (gainFromHeight, firstHoleOfTheLayer, "Empty");
			firstHoleOfTheLayer = false;
		}
	}

	/// <summary>
	/// Places each pooled hole at the tutorial position matching its sibling index and passes the
	/// matching identifier. Both lists need at least as many entries as there are children. Gain is
	/// 0, and the current firstHoleOfTheLayer value is passed unchanged.
	/// </summary>
	public void SpawnTutorialCollectibles ()
	{
		foreach (Transform child in collectiblesHolder.transform) {
			int index = child.GetSiblingIndex ();
			child.transform.position = tutorialWaterPocketPositions[index];
			child.gameObject.SetActive (true);
			child.GetComponent<HoleScript> ().ResetHole (0, firstHoleOfTheLayer, tutorialWaterPocketIdentifiers [index]);
		}
	}

	/// <summary>
	/// The start branch sets three panels at -100, -200 and -300, each with four sprite children
	/// tinted with backgroundColors 1 to 3. The bonus colour replaces that tint on panel 2 or 3
	/// when bonusLayer equals its number. The other branch recycles the top panel 100 units below
	/// the deepest one.
	/// </summary>
	public void SpawnBackgrounds (bool start)
	{
		if (start) {
			background1.transform.position = new Vector2 (0, -100.0f);
			background1.transform.SetAsLastSibling ();
			background1.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = backgroundColors [1];
			background1.transform.GetChild (1).GetComponent<SpriteRenderer> ().color = backgroundColors [1];
			background1.transform.GetChild (2).GetComponent<SpriteRenderer> ().color = backgroundColors [1];
			background1.transform.GetChild (3).GetComponent<SpriteRenderer> ().color = backgroundColors [1];
		
			background2.transform.position = new Vector2 (0, -200.0f);
			background2.transform.SetAsLastSibling ();

			if (bonusLayer != 2) {
				background2.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = backgroundColors [2];
				background2.transform.GetChild (1).GetComponent<SpriteRenderer> ().color = backgroundColors [2];
				background2.transform.GetChild (2).GetComponent<SpriteRenderer> ().color = backgroundColors [2];
				background2.transform.GetChild (3).GetComponent<SpriteRenderer> ().color = backgroundColors [2];
			} else {
				Debug.Log ("LOL");
				background2.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = bonusLayerColor;
				background2.transform.GetChild (1).GetComponent<SpriteRenderer> ().color = bonusLayerColor;
				background2.transform.GetChild (2).GetComponent<SpriteRenderer> ().color = bonusLayerColor;
				background2.transform.GetChild (3).GetComponent<SpriteRenderer> ().color = bonusLayerColor;
			}

			background3.transform.position = new Vector2 (0, -300.0f);
			background3.transform.SetAsLastSibling ();
			if (bonusLayer != 3) {
				background3.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = backgroundColors [3];
				background3.transform.GetChild (1).GetComponent<SpriteRenderer> ().color = backgroundColors [3];
				background3.transform.GetChild (2).GetComponent<SpriteRenderer> ().color = backgroundColors [3];
				background3.transform.GetChild (3).GetComponent<SpriteRenderer> ().color = backgroundColors [3];
			} else {
				background3.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = bonusLayerColor;
				background3.transform.GetChild (1).GetComponent<SpriteRenderer> ().color = bonusLayerColor;
				background3.transform.GetChild (2).GetComponent<SpriteRenderer> ().color = bonusLayerColor;
				background3.transform.GetChild (3).GetComponent<SpriteRenderer> ().color = bonusLayerColor;
			}
			// deepestBackground records the lowest panel's y; each recycle places the next panel
			// 100 below it.
			deepestBackground = -300;

			// With currentBackground at 2, Update's depth check first recycles when the object
			// reaches y -300, where |(int)y / 100| becomes 3.
			currentBackground = 2;
			currentLayer = 0;
			// In tutorial mode children 0, 2 and 3 are hidden and child 1 is tinted with
			// backgroundColors[0]. Otherwise those children are re-enabled and keep the tints set
			// above.
			if (!hasCompletedTutorial) {
				background1.transform.GetChild (0).gameObject.SetActive (false);
				background1.transform.GetChild (1).GetComponent<SpriteRenderer> ().color = backgroundColors [0];
				background1.transform.GetChild (2).gameObject.SetActive (false);
				background1.transform.GetChild (3).gameObject.SetActive (false);

				background2.transform.GetChild (0).gameObject.SetActive (false);
				background2.transform.GetChild (1).GetComponent<SpriteRenderer> ().color = backgroundColors [0];
				background2.transform.GetChild (2).gameObject.SetActive (false);
				background2.transform.GetChild (3).gameObject.SetActive (false);

				background3.transform.GetChild (0).gameObject.SetActive (false);
				background3.transform.GetChild (1).GetComponent<SpriteRenderer> ().color = backgroundColors [0];
				background3.transform.GetChild (2).gameObject.SetActive (false);
				background3.transform.GetChild (3).gameObject.SetActive (false);
			} else {
				background1.transform.GetChild (0).gameObject.SetActive (true);
				background1.transform.GetChild (2).gameObject.SetActive (true);
				background1.transform.GetChild (3).gameObject.SetActive (true);

				background2.transform.GetChild (0).gameObject.SetActive (true);
				background2.transform.GetChild (2).gameObject.SetActive (true);
				background2.transform.GetChild (3).gameObject.SetActive (true);

				background3.transform.GetChild (0).gameObject.SetActive (true);
				background3.transform.GetChild (2).gameObject.SetActive (true);
				background3.transform.GetChild (3).gameObject.SetActive (true);
			}
		} else {
			// Child 0 is the panel that has been passed. Moving it last keeps the queue order for
			// the next recycle.
			Transform newBackground = backgroundHolder.transform.GetChild (0);
			newBackground.SetAsLastSibling ();

			deepestBackground -= 100;
			currentBackground += 1;
			// The panel number is currentBackground + 1, clamped to the last colour. Example: the
			// first recycle makes currentBackground 3, so the panel at -400 uses index 4,
			// continuing from panels 1–3.
			int backgroundIndex = currentBackground + 1;
			if (backgroundIndex > backgroundColors.Count - 1) {
				backgroundIndex = backgroundColors.Count - 1;
			}
			newBackground.GetChild (0).GetComponent<SpriteRenderer> ().color = backgroundColors [backgroundIndex];
			newBackground.GetChild (1).GetComponent<SpriteRenderer> ().color = backgroundColors [backgroundIndex];
			newBackground.GetChild (2).GetComponent<SpriteRenderer> ().color = backgroundColors [backgroundIndex];
			newBackground.GetChild (3).GetComponent<SpriteRenderer> ().color = backgroundColors [backgroundIndex];
			// Uses the same panel numbering as the start branch, so bonusLayer N tints the panel
			// spanning depth N*100.
			if (currentBackground + 1 == bonusLayer) {
				Debug.Log ((currentBackground - 1) + "  " + bonusLayer );
				newBackground.GetChild (0).GetComponent<SpriteRenderer> ().color = bonusLayerColor;
				newBackground.GetChild (1).GetComponent<SpriteRenderer> ().color = bonusLayerColor;
				newBackground.GetChild (2).GetComponent<SpriteRenderer> ().color = bonusLayerColor;
				newBackground.GetChild (3).GetComponent<SpriteRenderer> ().color = bonusLayerColor;
			}
			newBackground.transform.position = new Vector2 (0, deepestBackground);
		}
	}



	/// <summary>
	/// Every frame: Escape calls UsedReturn. While gameOn, the method updates hints, tutorial,
	/// hiscore, heat tint, layer speed, movement and the score text, then checks for game end. The
	/// camera follows whether or not a game is running.
	/// </summary>
	private void Update ()
	{
		
		//Input pause/escape
		if (Input.GetKeyDown (KeyCode.Escape)) {
			UsedReturn ();
		}
			
		if (gameOn) {
			objectYpos = hotObjectHolder.transform.position.y;
			objectXpos = hotObjectHolder.transform.position.x;

			// Runs once per game, when the object first reaches y -10: it hides the booster hint
			// and resets the three booster animators to State 0.
			if (!checkedY10thisgame) {
				if (objectYpos <= -10) {
					booster2HintHolder.SetActive (false);
					checkedY10thisgame = true;

					visionBoosterHolderAnimator.SetInteger ("State", 0);
					shieldBoosterHolderAnimator.SetInteger ("State", 0);
					wealthBoosterHolderAnimator.SetInteger ("State", 0);
				}
			}


			// Each tutorial phase watches three depth thresholds in turn: it animates the current
			// line, shows the next line, then advances the phase.
			if (!hasCompletedTutorial) {
				if (tutorialPhaseInteger == 1) {
					if (objectYpos <= -4.5) {
						tutorialLine1animator.SetInteger ("State", 1);
					}
					if (objectYpos <= -13) {
						tutorialLine2.SetActive (true);
					}
					if (objectYpos <= -23f) {
						NextTutorialPhase ();
					}
				}
				if (tutorialPhaseInteger == 2) {
					if (objectYpos <= -25) {
						tutorialLine2animator.SetInteger ("State", 1);
					}
					if (objectYpos <= -55f) {
						tutorialLine3.SetActive (true);
					}
					if (objectYpos <= -65f) {
						NextTutorialPhase ();
					}
				}
				if (tutorialPhaseInteger == 3) {
					if (objectYpos <= -67) {
						tutorialLine3animator.SetInteger ("State", 1);
					}
					if (objectYpos <= -98.6) {
						tutorialLine4.SetActive (true);
					}
					if (objectYpos <= -108.6f) {
						NextTutorialPhase ();
					}
				}
				if (tutorialPhaseInteger == 4) {
					if (objectYpos <= -110.6) {
						tutorialLine4animator.SetInteger ("State", 1);
					}
					if (objectYpos <= -140) {
						tutorialLine5.SetActive (true);
					}
					if (objectYpos <= -150f) {
						NextTutorialPhase ();
					}
				}
			}

			//Hiscore
			if (!crossedHiscoreThisGame) {
				// oldHiscore is a positive depth and the object moves toward negative y, so the
				// comparison is against its negation.
				if (objectYpos <= -oldHiscore) {
					crossedHiscoreThisGame = true;
					hiscoreCrownImage.sprite = hiscoreCrown;
					SoundManager.instance.ReachedHiscore ();
				}
			}

			// visualHeatFloat moves toward heatFloat at 3 units per second, so the tint and
			// particles change smoothly rather than jumping.
			if (heatFloat > visualHeatFloat) {
				visualHeatFloat += 3.0f * Time.deltaTime;
			}
			if (heatFloat < visualHeatFloat) {
				visualHeatFloat -= 3.0f * Time.deltaTime;
			}
			// The tint is a grey of 105/255 at zero heat. At full heat red rises to 255/255 and
			// green and blue fall to 85/255; at half heat red is 180/255.
			steelBarR = (105 + 150.0f * (visualHeatFloat / maxHeatInGame)) / 255;
			steelBarG = (105 + -20.0f * (visualHeatFloat / maxHeatInGame)) / 255;
			steelBarB = (105 + -20.0f * (visualHeatFloat / maxHeatInGame)) / 255;
			hotObjectSprite.color = new Color (steelBarR, steelBarG, steelBarB, 1.0f);
			// Particle emission scales linearly up to 20 per second at maxHeatInGame.
			meltingParticles.emissionRate = 20.0f * (visualHeatFloat / maxHeatInGame);
			if (heatFloat > 0f) {
				//Level Up
				int actualYPos = Mathf.Abs ((int)hotObjectHolder.transform.position.y / 100);
				if (actualYPos > currentBackground) {
					SpawnBackgrounds (false);
				}
				// Speed comes from the speedIncreases entry for the layer while one exists, then
				// +0.25 through layer 30, +0.1 through layer 40, and nothing deeper. currentLayer
				// rises by at most one per frame, so a drop across several layers catches up over
				// several frames.
				if (actualYPos > currentLayer) {
					if (speedIncreases.Count > currentLayer) {
						universalSpeed += speedIncreases [currentLayer];
					} else if (currentLayer <= 30) {
						universalSpeed += 0.25f;
					} else if (currentLayer <= 40) {
						universalSpeed += 0.1f;
					}
					currentLayer += 1;

				}

				// Both factors ramp up to 1 at 0.33 per second, about three seconds from 0, easing
				// speed back in after a pause or a start.
				if (pauseSmoothener < 1) {
					pauseSmoothener += 0.33f * Time.deltaTime;
				} else {
					pauseSmoothener = 1f;
				}

				if (startSlowFloat < 1) {
					startSlowFloat += 0.33f * Time.deltaTime;
				} else {
					startSlowFloat = 1f;
				}

				// Speed-up and slow-down effects fade at 0.03 per second toward 0. They act as the
				// multipliers (1 + up) and (1 - down) below.
				if (speedUpFloat > 0) {
					speedUpFloat -= 0.03f * Time.deltaTime;
				} else {
					speedUpFloat = 0;
				}
				if (slowDownFloat > 0) {
					slowDownFloat -= 0.03f * Time.deltaTime;
				} else {
					slowDownFloat = 0;
				}
			
				// With universalSpeed 2 and neutral factors, the object falls at 2 units per
				// second and moves sideways at 2.33.
				float heatSpeed = universalSpeed * startSlowFloat * (1 + speedUpFloat) * (1f - slowDownFloat) * pauseSmoothener;
				float horizontalSpeed = (universalSpeed + 0.33f) * startSlowFloat * (1 + speedUpFloat) * (1f - slowDownFloat) * pauseSmoothener;
				// The free-fall bonus grows at 200 per second and hits its cap of 5 within about
				// 0.025 seconds. It resets to 0 as soon as freeFall ends.
				if (freeFall) {
					freeFallSpeedBonus += 200.0f * Time.deltaTime;
					if (freeFallSpeedBonus > 5) {
						freeFallSpeedBonus = 5;
					}
					heatSpeed += freeFallSpeedBonus;

				} else {
					freeFallSpeedBonus = 0;
				}

				if(!gamePaused){
					hotObjectHolder.transform.Translate (Vector3.down * heatSpeed * Time.deltaTime);
				}
				//MobileMove
				if (Input.GetMouseButton (0) && ableToControl && !gamePaused) {
					// Viewport x runs 0 to 1, so a press on the right half of the screen moves
					// right and a press on the left half moves left.
					Vector2 clickPosition = Camera.main.ScreenToViewportPoint (Input.mousePosition);
					// Touch movement is limited to |x| < 10 and keyboard movement to |x| < 23. The
					// test uses the x read at the start of the frame, so one step can carry
					// slightly past the limit.
					if (Mathf.Abs (objectXpos) < 10f) {

						if (clickPosition.x > 0.5f) {
							hotObjectHolder.transform.Translate (Vector3.right * horizontalSpeed * Time.deltaTime);
						} else {
							hotObjectHolder.transform.Translate (Vector3.left * horizontalSpeed * Time.deltaTime);

						}

					}
				}

				//PCMove
				if (Input.GetKey (KeyCode.A) && ableToControl && !gamePaused) {
					if (Mathf.Abs (objectXpos) < 23f) {
						hotObjectHolder.transform.Translate (Vector3.left * horizontalSpeed *  Time.deltaTime);
					}
				}
				if (Input.GetKey (KeyCode.D) && ableToControl && !gamePaused) {
					if (Mathf.Abs (objectXpos) < 23f) {
						hotObjectHolder.transform.Translate (Vector3.right * horizontalSpeed * Time.deltaTime);
					}
				}
			}

			// The score text is the current depth rounded to a whole number.
			hiscoreAmountText.text = Mathf.Round (-hotObjectHolder.transform.position.y) + string.Empty;

			// Runs after movement, so the final depth is already written before EndGame.
			if (heatFloat <= 0) {
				if (gameOn) {
					EndGame ();
				}
			}
		}


		//Camera Position Smoothing
		cameraHolder.transform.position = Vector3.Lerp (cameraHolder.transform.position, new Vector2 (hotObjectHolder.transform.position.x, hotObjectHolder.transform.position.y), 200.0f * Time.deltaTime);

		// Vector3.Lerp clamps t to 1, and 200 * deltaTime exceeds 1 at frame times above 5 ms, so
		// the camera mostly snaps to the object. x is then forced to 0 and z to -10, so only
		// vertical following remains.
		cameraHolder.transform.position = new Vector3 (0, cameraHolder.transform.position.y, -10);


	}

	public void CoolParticles(){
		coolParticles.Play ();
	}

	/// <summary>
	/// Flame i, counting from 0, is shown when heatFloat &gt;= i + 1. Example: heat 2.5 with four
	/// flames shows the first two. Shields follow the same rule using bombShieldAmount.
	/// </summary>
	public void UpdateTemperatureFlames ()
	{
		//Asset flames
		foreach (GameObject c in temperatureFlames) {
			if (heatFloat >= temperatureFlames.IndexOf (c) + 1) {
				c.SetActive (true);
			} else {
				c.SetActive (false);
			}
		}
		//BombShields
		foreach (GameObject c in bombShields) {
			if (bombShieldAmount >= (bombShields.IndexOf (c) + 1)) {
				c.SetActive (true);
			} else {
				c.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Marks the last active flame whose animator State is still 0 by setting State 1; the loop
	/// overwrites toRemove, so the last match wins. If none match, no animator changes. It then
	/// shifts every flame's desiredX by +20 and every shield's by -20.
	/// </summary>
	public void LoseFlame ()
	{
		GameObject toRemove = null;
		//Asset flames
		foreach (GameObject c in temperatureFlames) {
			if (c.activeInHierarchy) {
				if (c.GetComponent<Animator> ().GetInteger ("State") == 0) {
					toRemove = c;
				}
			}

		}
		if (toRemove != null) {
			toRemove.GetComponent<Animator> ().SetInteger ("State", 1);
		}

		foreach (GameObject r in temperatureFlames) {
			r.transform.GetComponent<FlameBombElement> ().desiredX += 20;
		}
		//BombShields
		foreach (GameObject r in bombShields) {
			r.transform.GetComponent<FlameBombElement> ().desiredX -= 20;
		}
	}

	/// <summary>
	/// Uses the same pick as LoseFlame, but over the shields: the last active one with State 0 gets
	/// State 1. It then shifts both rows' desiredX by +20.
	/// </summary>
	public void LoseShield ()
	{
		GameObject toRemove = null;
		foreach (GameObject c in bombShields) {
			if (c.activeInHierarchy) {
				if (c.GetComponent<Animator> ().GetInteger ("State") == 0) {
					toRemove = c;
				}
			}
		}
		toRemove.GetComponent<Animator> ().SetInteger ("State", 1);

		StartCoroutine (DisableShieldAfter (toRemove));
		foreach (GameObject r in temperatureFlames) {
			r.transform.GetComponent<FlameBombElement> ().desiredX += 20;
		}
		//BombShields
		foreach (GameObject r in bombShields) {
			r.transform.GetComponent<FlameBombElement> ().desiredX += 20;
		}
	}

	IEnumerator DisableShieldAfter(GameObject g){
		yield return new WaitForSeconds (0.5f);
	}

	//Money
	//Adding / Removing money

	public void AddMoneyVisually (int moneyAmount)
	{
		// A zero amount does nothing. The start value is currency minus amount, because currency
		// already includes the change. Example: +50 with currency 150 starts at 100, and -30 with
		// currency 70 starts at 100. If a count is running, the display jumps to the current
		// currency and the string-started coroutine is stopped by name before restarting.
		if (moneyAmount != 0) {
			amountToAddMoney = 0;
			amountToAddMoneySecond = 0;

			amountToAddMoney = moneyAmount;
			amountToAddMoneySecond = moneyAmount;
			int startMoney = 0;
			if (amountToAddMoney > 0) {
				startMoney = currency - amountToAddMoney;
				addingMoney = true;
			} else {
				startMoney = currency - amountToAddMoney;
				addingMoney = false;
			}

			amountOfMoneyChanging = startMoney;
			if (currentlyAddingMoneyVisually) {
				UpdateMoney (currency, false, false);
				currentlyAddingMoneyVisually = true;
				StopCoroutine ("MoneyWaitForX");

			}
			StartCoroutine ("MoneyWaitForX", 0.01f);
			currentlyAddingMoneyVisually = true;
		}
	}


	/// <summary>
	/// Each tick waits xTime and chooses a step from the remaining amount. It moves the shown value
	/// one step toward currency, pops an item and schedules itself again until the value reaches or
	/// passes currency, then shows the exact currency. Example: +50 goes up in steps of 5 until 5
	/// remain, then in steps of 1.
	/// </summary>
	IEnumerator MoneyWaitForX (float xTime)
	{
		currentlyAddingMoneyVisually = true;
		yield return new WaitForSeconds (xTime);
		int step = 0;

		if (Mathf.Abs (amountToAddMoneySecond) > 100000) {
			step = 55555;
		} else if (Mathf.Abs (amountToAddMoneySecond) > 10000) {
			step = 5555;
		} else if (Mathf.Abs (amountToAddMoneySecond) > 1000) {
			step = 555;
		} else if (Mathf.Abs (amountToAddMoneySecond) > 100) {
			step = 55;
		} else if (Mathf.Abs (amountToAddMoneySecond) >= 10) {
			step = 5;
		}
		// Values below 10, including anything the chain above leaves at 0, always use a step of 1,
		// so each tick makes progress.
		if (Mathf.Abs (amountToAddMoneySecond) < 10) {
			step = 1;
		}


		if (addingMoney) {
			amountToAddMoneySecond -= step;
			amountOfMoneyChanging += step;
		} else {

			amountToAddMoneySecond += step;
			amountOfMoneyChanging -= step;

		}

		ActivateMoneyAddItem ();
		//If add
		if (addingMoney) {
			if (amountOfMoneyChanging < currency) {
				UpdateMoney (amountOfMoneyChanging, true, false);
				// The delay is |0.5 / amount / step|. For +50 with step 5 that is 0.002 s, shorter
				// than a frame, so each tick in practice waits about one frame.
				float desiredTime = Mathf.Abs (0.5f / amountToAddMoney / step);
				StartCoroutine ("MoneyWaitForX", desiredTime);
			} else {
				UpdateMoney (currency, true, false);

			}
		}
		//If remove
		else {
			if (amountOfMoneyChanging > currency) {
				UpdateMoney (amountOfMoneyChanging, false, true);
				float desiredTime = Mathf.Abs (0.5f / amountToAddMoney / step);
				StartCoroutine ("MoneyWaitForX", desiredTime);
			} else {
				UpdateMoney (currency, false, true);
			}
		}
		// The flag is cleared at the end of every tick, including ticks that scheduled a
		// successor, so it stays true only across the wait inside a tick.
		currentlyAddingMoneyVisually = false;
	}

	public void ActivateMoneyAddItem ()
	{
		// Uses the first inactive pooled item and hides it again after 0.5 s. Random.Range with
		// int bounds excludes the upper bound, giving one of four earn or three lose animations.
		// If every item is active, nothing is shown.
		foreach (GameObject g in addMoneyItems) {
			if (!g.activeInHierarchy) {
				g.SetActive (true);
				StartCoroutine (DeActivateObjectWithDelay (g));
				if (addingMoney) {
					int rand = Random.Range (1, 5);
					if (rand == 1) {
						g.GetComponent<Animation> ().Play ("EarnItemAnimation1");
					} else if (rand == 2) {
						g.GetComponent<Animation> ().Play ("EarnItemAnimation2");
					} else if (rand == 3) {
						g.GetComponent<Animation> ().Play ("EarnItemAnimation3");
					} else if (rand == 4) {
						g.GetComponent<Animation> ().Play ("EarnItemAnimation4");
					}
				} else {
					int rand = Random.Range (1, 4);
					if (rand == 1) {
						g.GetComponent<Animation> ().Play ("LoseItemAnimation1");
					} else if (rand == 2) {
						g.GetComponent<Animation> ().Play ("LoseItemAnimation2");
					} else if (rand == 3) {
						g.GetComponent<Animation> ().Play ("LoseItemAnimation3");
					}
				}

				break;
			}
		}

	}

	//Adding / Removing diamonds

	public void AddDiamondsVisually (int diamondsAmount)
	{
		// Mirrors AddMoneyVisually for specialCurrency, using its own fields and coroutine name,
		// so both counters can animate independently.
		if (diamondsAmount != 0) {
			amountToAddDiamonds = 0;
			amountToAddDiamondsSecond = 0;

			amountToAddDiamonds = diamondsAmount;
			amountToAddDiamondsSecond = diamondsAmount;
			int startDiamonds = 0;
			if (amountToAddDiamonds > 0) {
				startDiamonds = specialCurrency - amountToAddDiamonds;
				addingDiamonds = true;
			} else {
				startDiamonds = specialCurrency - amountToAddDiamonds;
				addingDiamonds = false;
			}

			amountOfDiamondsChanging = startDiamonds;
			if (currentlyAddingDiamondsVisually) {
				UpdateDiamonds (specialCurrency, false, false);
				currentlyAddingDiamondsVisually = true;
				StopCoroutine ("DiamondsWaitForX");

			}
			StartCoroutine ("DiamondsWaitForX", 0.01f);
			currentlyAddingDiamondsVisually = true;
		}
	}


	/// <summary>
	/// Same stepping and delay rules as MoneyWaitForX, driven by amountToAddDiamondsSecond and
	/// ending at specialCurrency.
	/// </summary>
	IEnumerator DiamondsWaitForX (float xTime)
	{
		currentlyAddingDiamondsVisually = true;
		yield return new WaitForSeconds (xTime);
		int step = 0;

		if (Mathf.Abs (amountToAddDiamondsSecond) > 100000) {
			step = 55555;
		} else if (Mathf.Abs (amountToAddDiamondsSecond) > 10000) {
			step = 5555;
		} else if (Mathf.Abs (amountToAddDiamondsSecond) > 1000) {
			step = 555;
		} else if (Mathf.Abs (amountToAddDiamondsSecond) > 100) {
			step = 55;
		} else if (Mathf.Abs (amountToAddDiamondsSecond) >= 10) {
			step = 5;
		}
		if (Mathf.Abs (amountToAddDiamondsSecond) < 10) {
			step = 1;
		}


		if (addingDiamonds) {
			amountToAddDiamondsSecond -= step;
			amountOfDiamondsChanging += step;
		} else {

			amountToAddDiamondsSecond += step;
			amountOfDiamondsChanging -= step;

		}

		ActivateDiamondsAddItem ();
		//If add
		if (addingDiamonds) {
			if (amountOfDiamondsChanging < specialCurrency) {
				UpdateDiamonds (amountOfDiamondsChanging, true, false);
				float desiredTime = Mathf.Abs (0.5f / amountToAddDiamonds / step);
				StartCoroutine ("DiamondsWaitForX", desiredTime);
			} else {
				UpdateDiamonds (specialCurrency, true, false);

			}
		}
		//If remove
		else {
			if (amountOfDiamondsChanging > specialCurrency) {
				UpdateDiamonds (amountOfDiamondsChanging, false, true);
				float desiredTime = Mathf.Abs (0.5f / amountToAddDiamonds / step);
				StartCoroutine ("DiamondsWaitForX", desiredTime);
			} else {
				UpdateDiamonds (specialCurrency, false, true);
			}
		}
		currentlyAddingDiamondsVisually = false;
	}

	public void ActivateDiamondsAddItem ()
	{
		// Same pooling and animation choice as ActivateMoneyAddItem, but over addDiamondsItems and
		// keyed on addingDiamonds.
		foreach (GameObject g in addDiamondsItems) {
			if (!g.activeInHierarchy) {
				g.SetActive (true);
				StartCoroutine (DeActivateObjectWithDelay (g));
				if (addingDiamonds) {
					int rand = Random.Range (1, 5);
					if (rand == 1) {
						g.GetComponent<Animation> ().Play ("EarnItemAnimation1");
					} else if (rand == 2) {
						g.GetComponent<Animation> ().Play ("EarnItemAnimation2");
					} else if (rand == 3) {
						g.GetComponent<Animation> ().Play ("EarnItemAnimation3");
					} else if (rand == 4) {
						g.GetComponent<Animation> ().Play ("EarnItemAnimation4");
					}
				} else {
					int rand = Random.Range (1, 4);
					if (rand == 1) {
						g.GetComponent<Animation> ().Play ("LoseItemAnimation1");
					} else if (rand == 2) {
						g.GetComponent<Animation> ().Play ("LoseItemAnimation2");
					} else if (rand == 3) {
						g.GetComponent<Animation> ().Play ("LoseItemAnimation3");
					}
				}

				break;
			}
		}

	}

	/// <summary>
	/// Hides a pooled pop item 0.5 s after it was shown, freeing it for reuse.
	/// </summary>
	IEnumerator DeActivateObjectWithDelay (GameObject g)
	{
		yield return new WaitForSeconds (0.5f);
		g.SetActive (false);
	}

	public void UpdateMoney (int amount, bool delayed, bool loseAnim)
	{
		//Is it a delayed update or not?
		if (delayed) {
			// The delayed path sets the text after 0.3 s and plays the coin sound 0.1 s later; the
			// immediate path does both now. Each delayed call starts its own coroutine.
			StartCoroutine (MoneyUpdateDelay (amount));
		} else {
			currencyAmountText.text = amount + string.Empty;
			SoundManager.instance.CoinCollectFunction ();
		}
	}

	IEnumerator MoneyUpdateDelay (int amount)
	{

		yield return new WaitForSeconds (0.3f);
		currencyAmountText.text = amount + string.Empty;
		yield return new WaitForSeconds (0.1f);
		SoundManager.instance.CoinCollectFunction ();
	}

	public void UpdateDiamonds (int amount, bool delayed, bool loseAnim)
	{
		//Is it a delayed update or not?
		if (delayed) {
			// Same timing as UpdateMoney, for the diamond text and sound.
			StartCoroutine (DiamondsUpdateDelay (amount));
		} else {
			specialCurrencyAmountText.text = amount + string.Empty;
			SoundManager.instance.DiamondCollectFunction ();
		}
	}

	IEnumerator DiamondsUpdateDelay (int amount)
	{

		yield return new WaitForSeconds (0.3f);
		specialCurrencyAmountText.text = amount + string.Empty;
		yield return new WaitForSeconds (0.1f);
		SoundManager.instance.DiamondCollectFunction ();
	}





	//Add money to current balance
	public void ModifyCurrency (int amount)
	{
		// The balance is saved before the animation starts, because AddMoneyVisually works out its
		// starting value from the already-updated currency.
		currency += amount;
		PlayerPrefs.SetInt ("Currency", currency);
		AddMoneyVisually (amount);

	}

	public void ModifySpecialCurrency (int amount)
	{
		// Saved under "SpecialCurrency" before animating, for the same reason as ModifyCurrency.
		specialCurrency += amount;
		PlayerPrefs.SetInt ("SpecialCurrency", specialCurrency);
		AddDiamondsVisually (amount);
	}

	public void ModifyChests(int amount){
		// Saves the new chest count under "Chests", then refreshes the chest texts and the button
		// animator.
		chestAmount += amount;
		PlayerPrefs.SetInt ("Chests", chestAmount);
		UpdateChestTexts (true);
		UpdateChestButtonAnimator ();
	}

	public void UpdateChestButtonAnimator(){
		// State 1 only when the count is exactly zero; any other count, including a negative one,
		// gives State 0.
		if (chestAmount == 0) {
			getMoreChestsAnimator.SetInteger ("State", 1);
		} else {
			getMoreChestsAnimator.SetInteger ("State", 0);
		}
	}
}
