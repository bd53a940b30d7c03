using UnityEngine;

public partial class SkaterControl : MonoBehaviour {

	private void UpdateMovingObjects(){
		
		//This update moves the boulders, birds, cars and other moving objects, and checks whether they hit the skater
		//We also use it to find the distances between the skater and the moving objects, so we can play sounds dynamically based on distance
		
		//if they've slammed, these objects are haulting, so nothing here need be updated
		if(currentMoveType == MOVE_SLAMMING){
			return;	
		}
		
		// Sentinel distances stay far past the 130 sound thresholds, so a kind with no object in
		// range gets volume zero and its sound is stopped.
		float closestObjectBoulderDistance = 9999999f;
		float closestObjectEngineDistance = 9999999f;
		float previousEngineDistance = 9999999f;

		float closestObjectPitchforkDistance = 9999999f;
		
		float closestObjectEngineSmallDistance = 9999999f;
		
		float closestObjectBirdDistance = 9999999f;
		
		float closestObjectGhoulDistance = 9999999f;

		for(int i = 0; i < GlobalSettings.boulderList.Count; i++){
			Transform currObjTransform = (Transform)GlobalSettings.boulderList[i];
			float distToObj = Vector3.Distance(theSkater.position, currObjTransform.position);

			// Location numbers 1 and 4 treat the list as boulders and 2 and 3 as city traffic; any
			// other location moves nothing from this list.
			if(locationNumberForObjects == 1 || locationNumberForObjects == 4){
			
				currentBoulder = (Boulder)currObjTransform.GetComponent(typeof(Boulder));
				
				if(currentBoulder != null){
					
					//track the closest boulder for the rolling sound
					if(distToObj < closestObjectBoulderDistance){
						closestObjectBoulderDistance = distToObj;	
					}
					
					// Only objects within the trigger distance move, so hazards wait in place
					// until the skater comes near.
					if(distToObj < boulderTriggerDistance){
					
						if(currentBoulder.isSlow){
							
							//the boulders slow down across the spikes and sand traps
							currentBoulderVelocity = boulderSlowVelocity;
							currentBoulderRotationSpeed = 120f;
						}
						else{
							currentBoulderVelocity = boulderVelocity;
							currentBoulderRotationSpeed = 320f;	
						}
						
						//move the boulder into position
						currObjTransform.position = new Vector3(currObjTransform.position.x + (currentBoulderVelocity.x * currentDelta), 
																		currObjTransform.position.y + (currentBoulderVelocity.y * currentDelta),
																		currObjTransform.position.z + (currentBoulderVelocity.z * currentDelta));
																		
						//position the base collision point to be 2 meters beneath the bottom center of the boulder
						movingObjectBasePoint.position = new Vector3(currObjTransform.position.x, 
																		currObjTransform.position.y - 2.0f,
																		currObjTransform.position.z);
						//rotate the boulder as well
						currObjTransform.Rotate(0, 0, currentBoulderRotationSpeed * currentDelta);
					
						// The tile under the base point, not under the boulder's centre, decides
						// which terrain the boulder settles on.
						Vector2 tileVec = GetTileIndexByCoords(movingObjectBasePoint.position.x, movingObjectBasePoint.position.y);
						currentBoulderTile = GetTileAtIndex((int)tileVec.x, (int)tileVec.y, true);
						
						if(currentBoulderTile != null){	
							//let the tile register the boulder's collision
							currentBoulderTile.CheckCollision(currObjTransform, movingObjectBasePoint, true);
						}
						
						//Now determine if the boulder has hit the skater, and what to do if so
						if(Mathf.Abs(Vector3.Distance(collisionPoint.position, currObjTransform.position)) < 3){
						
							if(currentMoveType == MOVE_SLAMMING){
								return;	
							}
							OnSlamStart();
							return;
						}
						
					}//end if distToObj < boulderTriggerDistance
				}//end if currentBoulder != null
			}
			else if(locationNumberForObjects == 2 || locationNumberForObjects == 3){
				
				currentBird = (Bird)currObjTransform.GetComponent(typeof(Bird));
				currentCar = (Car)currObjTransform.GetComponent(typeof(Car));
				currentScooter = (Scooter)currObjTransform.GetComponent(typeof(Scooter));
				currentBuggy = (Buggy)currObjTransform.GetComponent(typeof(Buggy));
				
				//If it's a car, do car intersect tests, if it's a bird do bird intersect tests, etc.
				if(currentCar != null){
					
					// Keep the nearest engine distance seen before this car, so it can be restored
					// if the car is put back below.
					previousEngineDistance = closestObjectEngineDistance;
					
					currentBoulderRotationSpeed = 350f;
					
					if(distToObj < closestObjectEngineDistance){
						closestObjectEngineDistance = distToObj;	
					}
					
					if(distToObj < boulderTriggerDistance){
						currentBoulderVelocity = carVelocity;
						
						// Saved so the move can be undone when the car would rise, land on a
						// slope, overlap another car or leave the terrain.
						Vector3 positionBeforeChange = currObjTransform.position;
						
						//move the car into position
						currObjTransform.position = new Vector3(currObjTransform.position.x + (currentBoulderVelocity.x * currentDelta), 
																		currObjTransform.position.y + (currentBoulderVelocity.y * currentDelta),
																		currObjTransform.position.z + (currentBoulderVelocity.z * currentDelta));
																		
						//bridge overhang prevention																
						if(currObjTransform.position.y > positionBeforeChange.y){
							currObjTransform.position = positionBeforeChange;
						}						
						
						//update the basepoint the same for this car check
						//position the base collision point to be x meters beneath the bottom center of the car
						movingObjectBasePoint.position = new Vector3(currObjTransform.position.x - 10, 
																		currObjTransform.position.y - 3.0f,
																		currObjTransform.position.z);
					
						Vector2 tileVec = GetTileIndexByCoords(movingObjectBasePoint.position.x, movingObjectBasePoint.position.y);
						currentBoulderTile = GetTileAtIndex((int)tileVec.x, (int)tileVec.y, true);
						
						if(currentBoulderTile != null){
							
							if(currentBoulderTile.CheckCollision(currObjTransform, movingObjectBasePoint, true)){
								
								//if the terrain hit isn't flat, or we're hitting other cars, just use the car's old position
								if(currentBoulderTile.GetSlopeAtCollisionPoint(movingObjectBasePoint) != Tile.flatTileAngle
									|| CheckHitOtherCar(currObjTransform)){
										
									currObjTransform.position = positionBeforeChange;	
									closestObjectEngineDistance = previousEngineDistance;
								}
								else{ //otherwise, spin those wheels
									
									//use these positions now that we're moving forwards
									currentCar.lhsWheel.Rotate(0, 0, currentBoulderRotationSpeed * currentDelta);	
									currentCar.rhsWheel.Rotate(0, 0, currentBoulderRotationSpeed * currentDelta);	
								}
							}
							else if(currentBoulderTile.GetTileID() != GlobalSettings.boulderTerrain2ID){
								//we went outside the x,z terrain bounds, place the car back where it was
								currObjTransform.position = positionBeforeChange;
							}
						}
						
						//create a collision ray for the car as well
						collisionPointRay = new Ray(collisionPoint.position, Vector3.forward); 
						//get the car's collider component AABB object
						carCollider = (BoxCollider)currObjTransform.GetComponent(typeof(BoxCollider));
						
						//car collision test
						if(carCollider.Raycast(collisionPointRay, out colliderHit, 100)){
							//slam the skater
							if(currentMoveType == MOVE_SLAMMING){
								return;	
							}
							OnSlamStart();
							return;	
						}

					} //end if distToObj < boulderTriggerDistance
					
					//keep the wheels in place on the car
					currentCar.UpdateWheelPositions();
				}//end if it's a car
				else if(currentScooter != null || currentBuggy != null){//otherwise if it's a child with their scooter
					
					if(distToObj < closestObjectEngineSmallDistance){
						closestObjectEngineSmallDistance = distToObj;	
					}
					
					if(distToObj < boulderTriggerDistance){
							
						// A scooter takes precedence over a buggy when both components are
						// present.
						bool isSlow = false;
						
						if(currentScooter != null){
							isSlow = currentScooter.isSlow;
						}
						else if(currentBuggy != null){
							isSlow = currentBuggy.isSlow;
						}
						
						if(isSlow){
							currentBoulderVelocity = boulderSlowVelocity;
						}
						else{
							// Kids reuse the boulder speeds but do not rotate.
							currentBoulderVelocity = boulderVelocity;
						}
						
						//move the kid into position
						currObjTransform.position = new Vector3(currObjTransform.position.x + (currentBoulderVelocity.x * currentDelta), 
																		currObjTransform.position.y + (currentBoulderVelocity.y * currentDelta),
																		currObjTransform.position.z + (currentBoulderVelocity.z * currentDelta));
						
						//update the basepoint the same for this kid check
						//position the base collision point to be x meters beneath the bottom center of the kid
						movingObjectBasePoint.position = new Vector3(currObjTransform.position.x, 
																		currObjTransform.position.y - 3.5f,
																		currObjTransform.position.z);
					
						Vector2 tileVec = GetTileIndexByCoords(movingObjectBasePoint.position.x, movingObjectBasePoint.position.y);
						currentBoulderTile = GetTileAtIndex((int)tileVec.x, (int)tileVec.y, true);
						
						if(currentBoulderTile != null){
							//let the tile register the kid's collision
							currentBoulderTile.CheckCollision(currObjTransform, movingObjectBasePoint, true);
						}
						
						//update the collision ray
						collisionPointRay = new Ray(collisionPoint.position, Vector3.forward); 
						
						//get the component collider component AABB object
						buggyCollider = (BoxCollider)currObjTransform.GetComponent(typeof(BoxCollider));
						
						//buggy/ push scooter collision test
						if(buggyCollider.Raycast(collisionPointRay, out colliderHit, 100)){
							//slam the skater
							if(currentMoveType == MOVE_SLAMMING){
								return;	
							}
							OnSlamStart();
							return;	
						}
						
					} //end if distToObj < boulderTriggerDistance
				}//end if the current object is a kid and his scooter
				else if(currentBird != null){ //if the current object is a bird
					
					if(distToObj < closestObjectBirdDistance){
						closestObjectBirdDistance = distToObj;	
					}
					
					if(distToObj < boulderTriggerDistance){
						currentBoulderVelocity = birdVelocity;
						
						//move the bird horizontally into position
						currObjTransform.position = new Vector3(currObjTransform.position.x + (currentBoulderVelocity.x * currentDelta), 
																currObjTransform.position.y,
																currObjTransform.position.z);
						
						//update the bird's baseposition in the same way for calculations
						movingObjectBasePoint.position = new Vector3(currObjTransform.position.x, 
																		currObjTransform.position.y - 3.0f,
																		currObjTransform.position.z);
																		
						//create 2 collision rays for testing the head and torso as well
						collisionPointRay = new Ray(collisionPoint.position, Vector3.forward); 
						headCollisionPointRay = new Ray(headCollisionPoint.position, Vector3.forward); 
						torsoCollisionPointRay = new Ray(theSkater.position, Vector3.forward); 
					
						//get the component collider component AABB object
						birdCollider = (BoxCollider)currObjTransform.GetComponent(typeof(BoxCollider));
						
						if(birdCollider.Raycast(collisionPointRay, out colliderHit, 100) || 
							birdCollider.Raycast(headCollisionPointRay, out colliderHit, 100) ||
							birdCollider.Raycast(torsoCollisionPointRay, out colliderHit, 100) ){
							//slam the skater
							if(currentMoveType == MOVE_SLAMMING){
								return;	
							}
							OnSlamStart();
							return;	
						}
						
					} //end if distToObj < boulderTriggerDistance
				}//end if it's a bird
			}//end if city location
		}//end for all boulders
		
		
		//here we do the same thing but for the pitchforks played in the peasant revolt
		for(int i = 0; i < GlobalSettings.pitchForkList.Count; i++){
			Transform currObjTransform = (Transform)GlobalSettings.pitchForkList[i];
			float distToObj = Vector3.Distance(theSkater.position, currObjTransform.position);

			if(distToObj < closestObjectPitchforkDistance){
				closestObjectPitchforkDistance = distToObj;	
			}
					
			if(distToObj < boulderTriggerDistance){
				
				pitchForkScriptObject = (PitchForkScript)currObjTransform.GetComponent(typeof(PitchForkScript));
				
				if(pitchForkScriptObject != null){
					// The pitchfork script is only told to move here; this loop does not move its
					// transform.
					pitchForkScriptObject.SetMoving(true);
				}
		
	
				// The rectangle and 2D point are stored but this loop's hit test uses only the
				// raycast.
				pitchForkCollisionRect = new Rect(currObjTransform.position.x - 4, currObjTransform.position.y - 15,
																8, 30);
				
				//get the current position
				collisionPoint2D = new Vector2(collisionPoint.position.x, collisionPoint.position.y);
				
				collisionPointRay = new Ray(collisionPoint.position, Vector3.forward); 
					
				//get the component collider component AABB object
				pitchForkCollider = (BoxCollider)currObjTransform.GetComponent(typeof(BoxCollider));
					
				if(pitchForkCollider.Raycast(collisionPointRay, out colliderHit, 100)){
					//slam the skater
					if(currentMoveType == MOVE_SLAMMING){
						return;	
					}
					OnSlamStart();
					return;	
				}
			}
		}
		
		
		//now do the same thing with the ghouls that we did with the birds
		for(int i = 0; i < GlobalSettings.ghoulList.Count; i++){
			Transform currObjTransform = (Transform)GlobalSettings.ghoulList[i];
			float distToObj = Vector3.Distance(theSkater.position, currObjTransform.position);

			if(distToObj < closestObjectGhoulDistance){
				closestObjectGhoulDistance = distToObj;	
			}
					
			if(distToObj < boulderTriggerDistance){
				
				//explicit get the ghoul to start moving
				ghoulScriptObject = (GhoulScript)currObjTransform.GetComponent(typeof(GhoulScript));
				// Unlike the pitchfork branch, the ghoul component is not null-checked, so every
				// object in ghoulList needs a GhoulScript.
				ghoulScriptObject.SetMoving(true);
					
				//give it a constant horizontal velocity
				currentBoulderVelocity = birdVelocity;
	
				ghoulCollisionRect = new Rect(currObjTransform.position.x - 6, currObjTransform.position.y - 9,
																12, 18);
				
				//get the current position
				collisionPoint2D = new Vector2(collisionPoint.position.x, collisionPoint.position.y);
				
				//get the component collider component AABB object
				ghoulCollider = (BoxCollider)currObjTransform.GetComponent(typeof(BoxCollider));
				collisionPointRay = new Ray(collisionPoint.position, Vector3.forward); 
				headCollisionPointRay = new Ray(headCollisionPoint.position, Vector3.forward); 
				
				if(distToObj < closestObjectGhoulDistance){
					closestObjectGhoulDistance = distToObj;	
				}
				
				if(ghoulCollider.Raycast(collisionPointRay, out colliderHit, 100) || ghoulCollider.Raycast(headCollisionPointRay, out colliderHit, 100)){
					//slam the skater
					if(currentMoveType == MOVE_SLAMMING){
						return;	
					}
					OnSlamStart();
					return;	
				}
			}
		}
		
		
		//play dynamic sounds for boulders, and other objects in the scene
		float boulderSensitivityThreshold = 130f;
		float birdSensitivityThreshold = 130f;
		
		//only update the sounds while the endgame menu is hidden
		if(!showEndgameMenu){
			PlayDynamicSFX(soundBoulder, boulderSensitivityThreshold, closestObjectBoulderDistance);
			PlayDynamicSFX(soundEngine, boulderSensitivityThreshold, closestObjectEngineDistance);
			PlayDynamicSFX(soundScooterEngine, boulderSensitivityThreshold, closestObjectEngineSmallDistance);
			
			PlayDynamicSFX(soundBird, birdSensitivityThreshold, closestObjectBirdDistance);
			PlayDynamicSFX(soundGhoul, birdSensitivityThreshold, closestObjectGhoulDistance);
		}
	}//end UpdateMovingObjects
	

	/// <summary>
	/// Sets the volume from distance and starts or stops the sound; with sound disabled the volume
	/// is left untouched.
	/// </summary>
	private void PlayDynamicSFX(GameObject audioToPlay, float sensitivityThreshold, float distanceToObject){
		
		if(!GlobalSettings.soundEnabled){
			return;
		}
		
		//grab the global volume set by the user
		float volumeSet = GlobalSettings.soundVolume / 100f;
		
		// Zeroed first so an out-of-range object never keeps a stale volume.
		audioToPlay.audio.volume = 0;
		
		//the volume amount to set
		float volToSet = sensitivityThreshold - distanceToObject;
		
		if(volToSet > 0){
			
			//clamp the volume between 0 and 1
			volToSet = volToSet / sensitivityThreshold;
			
			//set the volume to the new value
			audioToPlay.audio.volume = volToSet * volumeSet;
			
			//if the sound isn't playing, play it
			if(!audioToPlay.audio.isPlaying){
				audioToPlay.audio.Play();	
			}
			
		}
		else{
			//stop the sound
			audioToPlay.audio.Stop();
		}
	}//end play dynamic sfx
	

	private bool IsThumbInsideBounds(Vector2 touchPosition, Rect analogBounds){
			
		if(analogBounds.Contains(touchPosition)){
		
			return true;
		}
		
		return false;		
	}//end is analog thumb inside bounds

	private bool IsSwipeArea(Vector2 swipeStartPos){
		
		// Touches strictly right of the screen midline count as swipes; the midline and everything
		// left of it is the push area, so no touch falls in both.
		if(swipeStartPos.x > GlobalSettings.GetMaxScreenDimension() / 2f){
			return true;	
		}
		
		return false;
		
	}//end is swipe area

	//these direction control pushes
	private bool IsPushArea(Vector2 pushPos){
		
		if(pushPos.x <= GlobalSettings.GetMaxScreenDimension() / 2f){
			return true;	
		}
		
		return false;
	}//end is push area


	/// <summary>
	/// Counts every reached checkpoint and, in level select mode, saves the score each time.
	/// </summary>
	private void OnReachedCheckpoint(){
		
		if(!passedFirstCheckpoint){
			passedFirstCheckpoint = true;
		}
		
		reachCount++;
		
		PlaySound(soundCheckPoint);
		
		if(GlobalSettings.levelSelectMode){
			GlobalSettings.SaveLevelSelectScore();
		}		
		
	}//end onReachedCheckpoint
	
	
	/// <summary>
	/// A checkpoint covers a 2 by 5 tile box: x from its tile to just under x+2, y from its tile
	/// down to just above y-5.
	/// </summary>
	private bool CheckReachedCheckpoint(){
		
		Vector2 skaterTile = GetCurrentTileIndex();
		
		for(int i=0; i < levelSetupScript.checkPoints.Count; i++){
			
			Vector2 checkpointTile = (Vector2)levelSetupScript.checkPoints[i];
			
			//we're testing the checkpoint AABB squares for each checkpoint square level designer selected
			//they're iterated through and if the player's position is within the square, they got the checkpoint
			
			if(skaterTile.x >= checkpointTile.x && skaterTile.x < checkpointTile.x + 2f
				&& skaterTile.y <= checkpointTile.y && skaterTile.y > checkpointTile.y - 5f){
				
				Vector2 newPos = GetTilePositionFromXY(checkpointTile.x, checkpointTile.y);
				
				if(GlobalSettings.levelSelectMode){
				
					//update the checkpoint structure
					GlobalSettings.levelSelectCurrentCheckpointXPos = newPos.x;
					GlobalSettings.levelSelectCurrentCheckpointYPos = newPos.y;
				}
				
				//remove the current checkpoint from the list
				levelSetupScript.checkPoints.RemoveAt(i);
				
				//we hit a checkpoint, run OnReachedCheckpoint() and inform the end of level screen the skater got one
				OnReachedCheckpoint();
				return true;
			}
		}
		return false;
		
	}//end checkReached Checkpoint
	
	
	/// <summary>
	/// The finish counts once the skater's tile x is past a finish tile and tile y is within 4 of
	/// it; the finish list is never consumed, so this stays true on every later call.
	/// </summary>
	private bool CheckReachedFinish(){
		
		Vector2 skaterTile = GetCurrentTileIndex();
		
		for(int i=0; i < levelSetupScript.finishPoints.Count; i++){
			
			Vector2 finishTile = (Vector2)levelSetupScript.finishPoints[i];
			
			//just check for an xpos greater than and at the same time a ypos that is closeish
			if(skaterTile.x > finishTile.x && Mathf.Abs(skaterTile.y - finishTile.y) < 4){
				return true;	
			}
		}
		return false;
	}//end check reached finish
	
	
	/// <summary>
	/// A push cached during a curve fires once the skater is rolling and a push has just ended; any
	/// other move type drops the cache.
	/// </summary>
	private void CheckCachedButtonMoves(){
		
		//if the player pressed push regularly while they were turning this segment, do it now that we're rolling
		//this is a cache they can set in the middle of a curve, to do the move once they're rolling after it
		if(pushButtonCached){	
			
			if(currentMoveType == MOVE_ROLLING){
				
				//only once the skater just finished pushing
				if(justFinishedPushing){
					
					if(GlobalSettings.useSkater){
						DoTrick(TRICK_PUSH);
					}
					else{
						DoTrick(TRICK_PEDAL);	
					}
					
					pushButtonCached = false;
				}
			}
			else{
				pushButtonCached = false;	
			}
		}
		// Cleared every call so the just-finished signal lasts only one check.
		justFinishedPushing = false;
	}//end checkCachedButtonMoves
	
	/// <summary>
	/// movedJoy is set even when the controls are hidden, so the reset timer and its state still
	/// run.
	/// </summary>
	private void SetJoystickPosition(int newJoyPos){
		
		//indicates the skater's started to move back towards turning, so don't move this for a while
		movedJoy = true;
		
		if(!GlobalSettings.showControls){
			return;	
		}
		
		currentJoyPosition = newJoyPos;	
		
		//move the joystick in the corresponding direction
		if(currentJoyPosition == JOY_CENTER){
			
			GUI_joystickKnobTransform.localPosition = joystickKnobCenter;
		}	
		else if(currentJoyPosition == JOY_NORTH){
			
			GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x, joystickKnobCenter.y + joystickMoveDist, joystickKnobCenter.z);
			
		}
		else if(currentJoyPosition == JOY_EAST){
			
			// East and west add a horizontal offset the vertical moves lack.
			GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x + joystickMoveDist + joystickMoveDistHorizOffset, joystickKnobCenter.y, joystickKnobCenter.z);
		}
		else if(currentJoyPosition == JOY_SOUTH){
			
			GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x, joystickKnobCenter.y - joystickMoveDist, joystickKnobCenter.z);
		}
		else if(currentJoyPosition == JOY_WEST){
			
			GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x - joystickMoveDist - joystickMoveDistHorizOffset, joystickKnobCenter.y, joystickKnobCenter.z);
		}
		else if(currentJoyPosition == JOY_NORTH_EAST){
			
			GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x + joystickMoveDist * diagonalRatio, 
																	joystickKnobCenter.y + joystickMoveDist * diagonalRatio, joystickKnobCenter.z);
		}
		else if(currentJoyPosition == JOY_SOUTH_EAST){
			
			// South diagonals use lowerHalfDiagonalRatio for x and diagonalRatio for y, so they
			// can differ from the north diagonals.
			GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x + joystickMoveDist * lowerHalfDiagonalRatio, 
																	joystickKnobCenter.y - joystickMoveDist * diagonalRatio, joystickKnobCenter.z);
		}
		else if(currentJoyPosition == JOY_SOUTH_WEST){
			
			GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x - joystickMoveDist * lowerHalfDiagonalRatio, 
																	joystickKnobCenter.y - joystickMoveDist * diagonalRatio, joystickKnobCenter.z);
		}
		else if(currentJoyPosition == JOY_NORTH_WEST){
			
			GUI_joystickKnobTransform.localPosition = new Vector3(joystickKnobCenter.x - joystickMoveDist * diagonalRatio, 
																	joystickKnobCenter.y + joystickMoveDist * diagonalRatio, joystickKnobCenter.z);
		}
	
	}//end setJoystickPosition	
	
	/// <summary>
	/// Per frame: release timers for the push button, joystick and swipe, then handle each touch by
	/// phase.
	/// </summary>
	private void UpdateJoystick(){
		
		//change the push button back to normal once it's been held down for the button down delay
		if(pushButtonDown){
			pushButtonDownTimer += Time.deltaTime;
					
			// The pushed-down look lasts buttonDownDelay seconds, then the button frees its touch
			// id.
			if(pushButtonDownTimer > buttonDownDelay){
				pushButtonDown = false;
				pushButtonDownTimer = 0;
				
				//change the textures for the push down button, and push up button
				if(GlobalSettings.showControls){
					ShowGUIPart(GUI_buttonPushUpTransform);
					HideGUIPart(GUI_buttonPushDownTransform);	
				}

				pushButtonTouchID = -1;
			}
		}
		
		//reset the joystick a while after it was moved
		if(movedJoy){
			joystickTimer += Time.deltaTime;
			if(joystickTimer >= joystickDelay){
					
				//reset the joystick
				ResetJoystick();
				
				movedJoy = false;
				joystickTimer = 0;
			}
		}
		//cancel the swipe if the player didn't swipe far enough in time
		if(startedSwipe){
			timeSinceSwipeStart += Time.deltaTime;
			if(timeSinceSwipeStart > swipeTimeout){
				timeSinceSwipeStart = 0;
				startedSwipe = false;
				swipeButtonTouchID = -1;
			}
		}
		
		//Grab all of the touch events the player's made, since multiple fingers can control the skater
		for(int i = 0; i < Input.touchCount; i++){
			
			Touch t = Input.GetTouch(i);
			
			if(t.phase == TouchPhase.Began){
				
				//first, check to see if they've hit the pause button
				//set this before other things, so if they hit the pause button they don't push the skater or anything else
				if(CheckButtonHit(GUI_pauseTransform, t.position)){
					ShowEndgameMenu(MENU_PAUSE);
					return;
				}
				//if the player gets a touch inside the swipe half of the screen
				if(IsSwipeArea(t.position)){
					//if it's not already started
					if(!startedSwipe){
						
						startedSwipe = true;
						startSwipePos = t.position;
						swipeButtonTouchID = t.fingerId;
						
						//restart the swipe timeout
						timeSinceSwipeStart = 0;
						
						//move the joystick back to center
						ResetJoystick();
						movedJoy = false;
						joystickTimer = 0;
					}
				}
				
				if(IsPushArea(t.position)){
					if(CanDoFirstLevelTrick()){
						if(currentMoveType != MOVE_GRINDING){
							
							//check for the skater push button first
							if(GlobalSettings.useSkater){
								//if they aren't already pushing
								if(currentTrick != TRICK_PUSH){
									
									if(currentMoveType == MOVE_ROLLING){
										DoTrick(TRICK_PUSH);
									}
									
									pushButtonDownTimer = 0;
									pushButtonDown = true;
									
									//change the textures for the push down button, and push up button
									if(GlobalSettings.showControls){
										HideGUIPart(GUI_buttonPushUpTransform);
										ShowGUIPart(GUI_buttonPushDownTransform);	
									}
								}
								else{
									pushButtonCached = true;
									
									pushButtonDownTimer = 0;
									pushButtonDown = true;
									
									//change the textures for the push down button, and push up button
									if(GlobalSettings.showControls){
										HideGUIPart(GUI_buttonPushUpTransform);
										ShowGUIPart(GUI_buttonPushDownTransform);	
									}
								}
							}
							else{
								//check doing pedaling(push) here
								if(currentTrick != TRICK_PEDAL){
									
									if(currentMoveType == MOVE_ROLLING){
										DoTrick(TRICK_PEDAL);
									}									
									
									pushButtonDownTimer = 0;
									pushButtonDown = true;
									
									if(GlobalSettings.showControls){
										//change the textures for the push down button, and push up button
										HideGUIPart(GUI_buttonPushUpTransform);
										ShowGUIPart(GUI_buttonPushDownTransform);	
									}
								}
								else{
									pushButtonCached = true;
									
									pushButtonDownTimer = 0;
									pushButtonDown = true;
									
									if(GlobalSettings.showControls){
										//change the textures for the push down button, and push up button
										HideGUIPart(GUI_buttonPushUpTransform);
										ShowGUIPart(GUI_buttonPushDownTransform);	
									}
								}
							}
						}
					}
				}
			}
			//move the finger being tracked, and update the dir arrows for navigating the level
			else if(t.phase == TouchPhase.Moved){
				
				//only the finger that started the swipe can finish it
				if(startedSwipe){
					// Only the finger that began the swipe can finish it.
					if(t.fingerId == swipeButtonTouchID){

						if(IsSwipeArea(t.position)){
							//also update the joystick to match the arrow being used
							
							Vector2 swipeEndPos = t.position;
							
							//make sure there's a good distance between the 2 points
							if(Mathf.Abs(Vector2.Distance(startSwipePos, swipeEndPos)) > minSwipeDistance){
								
								bool canDoTrick = false;
								
								if(CanDoFirstLevelTrick()){
									canDoTrick = true;
								}
								
								//Note: As we have a +x vector to the right, +y vector up the screen, the angle calculations are a bit odd than normal
								Vector3 xAxis = new Vector3(1.0f, 0, 0);
								Vector3 swipeVector = new Vector3(swipeEndPos.x - startSwipePos.x, swipeEndPos.y - startSwipePos.y, 0);
								// Vector3.Angle gives 0 to 180 from the +x axis with no sign, so
								// swipedUp tells up from down; the bands are 25, 65, 115 and
								// 155 degrees.
								float angle = Vector3.Angle(xAxis, swipeVector);
								
								//if the end y is over the start y on screen
								bool swipedUp = false;
								if(swipeEndPos.y > startSwipePos.y){
									swipedUp = true;	
								}
								
								if(canDoTrick && GlobalSettings.useSkater){
									if(angle <= 25){										
										DoTrick(TRICK_360_OLLIE);
										SetJoystickPosition(JOY_EAST);
									}
									else if(angle > 25 && angle <= 65){
										
										if(swipedUp){
											DoTrick(TRICK_KICKFLIP);
											SetJoystickPosition(JOY_NORTH_EAST);
										}
										else{
											// This branch is only reached with useSkater set, so
											// the tailwhip path never runs here.
											if(GlobalSettings.useSkater){
												DoTrick(TRICK_360_KICKFLIP);	
											}
											else{
												DoTrick(TRICK_TAILWHIP);
											}
											
											SetJoystickPosition(JOY_SOUTH_EAST);
										}
									}
									else if(angle > 65 && angle <= 115){
										
										if(swipedUp){
											DoTrick(TRICK_NOLLIE_POPSHUV);
											SetJoystickPosition(JOY_NORTH);
										}
										else{
											DoTrick(TRICK_POPSHUV);
											SetJoystickPosition(JOY_SOUTH);
										}

									}
									else if(angle > 115 && angle <= 155){
										
										if(swipedUp){
											DoTrick(TRICK_NOLLIEFLIP);
											SetJoystickPosition(JOY_NORTH_WEST);
										}
										else{
											DoTrick(TRICK_NOLLIE_360_KICKFLIP);
											SetJoystickPosition(JOY_SOUTH_WEST);
										}
										
									}
									else if(angle > 155 && angle <= 180){
										DoTrick(TRICK_NOLLIE_360_OLLIE);
										SetJoystickPosition(JOY_WEST);
									}
									else{
										//fall back to a regular ollie
										DoTrick(TRICK_OLLIE);
									}
								}
								else if(canDoTrick && !GlobalSettings.useSkater){
									if(angle <= 25){										
										DoTrick(TRICK_360_JUMP);
										SetJoystickPosition(JOY_EAST);
									}
									else if(angle > 25 && angle <= 65){
										
										if(swipedUp){
											DoTrick(TRICK_TAILWHIP);
											SetJoystickPosition(JOY_NORTH_EAST);
										}
										else{
											DoTrick(TRICK_FRONTFLIP);
											SetJoystickPosition(JOY_SOUTH_EAST);
											
											//do a full flip once
											numberOfBackflipRotations = 1;
											StartFlip(true);
										}
									}
									else if(angle > 65 && angle <= 115){
										
										if(swipedUp){
											DoTrick(TRICK_BARSPIN);
											SetJoystickPosition(JOY_NORTH);
										}
										else{
											DoTrick(TRICK_NOHANDS);
											SetJoystickPosition(JOY_SOUTH);
										}

									}
									else if(angle > 115 && angle <= 155){
										
										if(swipedUp){
											DoTrick(TRICK_BACKFLIP);
											
											//do a full backflip once
											numberOfBackflipRotations = 1;
											StartFlip(false);
											
											SetJoystickPosition(JOY_NORTH_WEST);
										}
										else{
											DoTrick(TRICK_NOHANDS_FLIP);
											
											//do a full backflip once
											numberOfBackflipRotations = 1;
											StartFlip(false);
											
											SetJoystickPosition(JOY_SOUTH_WEST);
										}
										
									}
									else if(angle > 155 && angle <= 180){
										DoTrick(TRICK_SUPERMAN);
										SetJoystickPosition(JOY_WEST);
									}
									else{
										//fall back to a regular bunny hop
										DoTrick(TRICK_BUNNY_HOP);
									}
								}
								//otherwise, check if they've swiped any grinding tricks
								else{
								
									//make sure the current swipe is in the right screen half, then do the tricks
									if(swipeEndPos.x > startSwipePos.x){
										if(swipeEndPos.y > startSwipePos.y){	//check if we're swiping up
											//up right trick
											if(GlobalSettings.useSkater){
												DoTrick(TRICK_SMITH_GRIND);
											}
											else{
												DoTrick(TRICK_TOOTHPICK);
											}
											
											SetJoystickPosition(JOY_NORTH_EAST);
										}
										else{
											//do the down right trick swipe
											if(GlobalSettings.useSkater){
												DoTrick(TRICK_KROOKS);	
											}
											else{
												DoTrick(TRICK_BMX_SMITH);
											}
											
											SetJoystickPosition(JOY_SOUTH_EAST);
										}
									}
									else { //if the swipe ends to the player's left
										if(swipeEndPos.y > startSwipePos.y){ //as in the player swiped to the left and swiped up on the screen
											//up left grind
											if(GlobalSettings.useSkater){
												DoTrick(TRICK_NOSE_BLUNT);
											}
											else{
												DoTrick(TRICK_ICEPICK); //opposite of a toothpick, back foot near tail, front foot near front of the deck
											}
											
											SetJoystickPosition(JOY_NORTH_WEST);
										}
										else {	//the player swiped down and to the left on the screen
											//do the down left grind trick
											if(GlobalSettings.useSkater){
												DoTrick(TRICK_FIVE_O);
											}
											else{
												DoTrick(TRICK_BMX_FEEBLE);	
											}
											
											SetJoystickPosition(JOY_SOUTH_WEST);
										}
									}
								}
								
								//once the player's done specifying the trick, end the swipe
								startedSwipe = false;
								
								//restart the swipe timeout
								timeSinceSwipeStart = 0;
								swipeButtonTouchID = -1;
								
							}//end if the swipe was far enough away from starting swipe pos
						}
						else{
							//kill swipe whatever happens
							startedSwipe = false;
							
							//restart the swipe timeout
							timeSinceSwipeStart = 0;
							
							swipeButtonTouchID = -1;
						}//end for if we're still in the swipe area, do it
					}//end if we've got a matching finger ID for the swipe
				}//end if we've started swiping
			}
			//the finger was lifted or the touch was canceled
			else if(t.phase == TouchPhase.Canceled || t.phase == TouchPhase.Ended){
				//if the player lifts any button being used to control the skater, reset the joystick
				ResetJoystick();
				
				if(t.fingerId == swipeButtonTouchID){
					swipeButtonTouchID = -1;	
				}

				cancelCount++;
				
				//flag the lifted trick or push button as down, so its timer releases it
				if(t.fingerId == trickButtonTouchID){
					trickButtonDown = true;
				}
				else if(t.fingerId == pushButtonTouchID){
					pushButtonDown = true;
				}
				//if a swipe was still open inside the swipe area when the touch ended, just do an ollie
				if(startedSwipe && IsSwipeArea(t.position) && CanDoFirstLevelTrick()){
					if(GlobalSettings.useSkater){
						DoTrick(TRICK_OLLIE);
					}
					else{
						DoTrick(TRICK_BUNNY_HOP);	
					}
					startedSwipe = false;
					
					//restart the swipe timeout
					timeSinceSwipeStart = 0;
				}
			}
		}
	}//end UpdateJoystick()	
	
	
	/// <summary>
	/// With keys enabled the mouse is tested; otherwise only the first touch counts, so a second
	/// finger on the button misses.
	/// </summary>
	public bool CheckHit(GUIText guiTex){
	
		if(Input.touchCount > 0 || keysEnabled ){
			
			float xVal = 0;
			float yVal = 0;
			
			if(keysEnabled){
				xVal = Input.mousePosition.x;
				yVal = Input.mousePosition.y;
				
			}
			else{
				xVal = Input.touches[0].position.x;
				yVal = Input.touches[0].position.y;
			}
			
			if(guiTex.HitTest(new Vector3(xVal, yVal, 0))){	
				return true;
			}
			return false;
		}	
		return false;
	}//end CheckHit
	
	
	//returns true if the mouse or first finger on the screen hit the indicated button
	public bool CheckHit(GUITexture guiTexture){

		if(Input.touchCount > 0 || keysEnabled ){
			
			float xVal = 0;
			float yVal = 0;
			
			if(keysEnabled){
				xVal = Input.mousePosition.x;
				yVal = Input.mousePosition.y;
				
			}
			else{
				xVal = Input.touches[0].position.x;
				yVal = Input.touches[0].position.y;
			}
			
			if(guiTexture.HitTest(new Vector3(xVal, yVal, 0))){	
				return true;
			}
			return false;
		}
		return false;
	}//end CheckHit
	
	
	private bool CanDoBigJumpTrick(){
		
		//check if we're on a very strong slope, or any place in this level the skater can do a big jump
		//we can use the rear collision point, to increase the distance used for this collision check
		//this gives the player a bit more height to work with when doing cannonball, rocketman, and stuff like that
		if(currTile != null && currTile.GetSlopeAtCollisionPoint(rearCollisionPoint) < -27f){
			return true;	
		}
		
		return false;
	}//end can do big jump trick


	/// <summary>
	/// The shadow copy must carry the same text to stay aligned with the title.
	/// </summary>
	private void SetPopupTitleText(string theText){
		
		popupTitleMesh.text = theText;
		popupTitleShadowMesh.text = theText;
	}

}
