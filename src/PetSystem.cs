/*
 * Spawns the selected pet beside the player and uses physics forces to send it toward pickups or
 * back to the player. Start picks the prefab from petList by the pet's icon number and disables
 * this object when there is no pet. statePlay asks checkState where to go, plays the matching
 * animation, calls move, and waits 1 second when standing or 0.6 seconds when running. It then
 * starts a fresh copy of itself, and the loop begins only through reStartStatePlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PetSystem : MonoBehaviour
{
	/// <summary>
	/// Base scale of the pet; positive x is used for leftV3 and negative x for rightV3, which flips
	/// the sprite to face the run direction.
	/// </summary>
	private const float _SIZE = 0.0025f;

	enum DirectionType {LEFT = -1, NONE = 0, RIGHT = 1, FREE = 2};
	DirectionType preMoveDirection;

	enum StateType {STAND = 0, RUN_LEFT = 1, RUN_RIGHT = 2}
	
	public GameObject[] petList;
	public Transform playerTr;

	[HideInInspector]
	private SmoothMoves.BoneAnimation boneAnim;
	
	float STATE_CHANGE_TIME_RUN = 0.6f;
	float STATE_CHANGE_TIME_STAND = 1f;
	
	Vector3 leftV3;
	Vector3 rightV3;
	
	Vector3 runLeftV3;
	Vector3 runRightV3;
	
	Rigidbody animationRigidBody;
	
	Pet ainmation;
	
	void Start ()
	{
		leftV3 = new Vector3(_SIZE, _SIZE, _SIZE);
		rightV3 = new Vector3(-_SIZE, _SIZE, _SIZE);

		// Applied in a single AddForce call when a run starts or stalls, not every frame.
		runLeftV3 = new Vector3(-40, 0, 0);
		runRightV3 = new Vector3(40, 0, 0);
		
		if(Constants.selectedCharacter.PetIdx != 0) {
			int petnum = Constants.constPet.IconNumber;
			if(petnum != 0) {
				// IconNumber is 1-based into petList, so icon 2 uses petList[1]; the pet spawns
				// 0.01 below the player and is parented to this object.
				GameObject pet = (GameObject)Instantiate(petList[petnum - 1], new Vector3(playerTr.position.x, playerTr.position.y - 0.01f, playerTr.position.z), transform.rotation);
				pet.transform.parent = gameObject.transform;
				boneAnim = pet.GetComponent<SmoothMoves.BoneAnimation>();
				// The prefab must have a Rigidbody, since all movement and facing go through it.
				animationRigidBody = pet.rigidbody;
				ainmation = new Pet(boneAnim);
				animationRigidBody.transform.localScale = leftV3;
				preMoveDirection = DirectionType.NONE;
			} else {
				gameObject.SetActive(false);
			}
		} else {
			// 펫 없음 비활성화
			gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Checks targets in priority order: COIN, then HEART, then STAMINA, using only the first
	/// object found for each tag, then the player. The pet runs toward a pickup at any distance,
	/// and a pickup at exactly the pet's x counts as left. It runs toward the player only when they
	/// are more than 0.4 apart in x, so a gap of 0.5 gives a run and 0.3 gives STAND.
	/// </summary>
	StateType checkState () {

		GameObject coin = GameObject.FindGameObjectWithTag("COIN");
		if(coin != null) {
			if(coin.transform.position.x - animationRigidBody.transform.position.x > 0) {
				return StateType.RUN_RIGHT;
			} else {
				return StateType.RUN_LEFT;
			}
		}

		GameObject heart = GameObject.FindGameObjectWithTag("HEART");
		if(heart != null) {
			if(heart.transform.position.x - animationRigidBody.transform.position.x > 0) {
				return StateType.RUN_RIGHT;
			} else {
				return StateType.RUN_LEFT;
			}
		}

		GameObject stamina = GameObject.FindGameObjectWithTag("STAMINA");
		if(stamina != null) {
			if(stamina.transform.position.x - animationRigidBody.transform.position.x > 0) {
				return StateType.RUN_RIGHT;
			} else {
				return StateType.RUN_LEFT;
			}
		}

		if(playerTr.position.x - animationRigidBody.transform.position.x > 0.4f) {
			return StateType.RUN_RIGHT;
		}
		
		if(playerTr.position.x - animationRigidBody.transform.position.x < -0.4f) {
			return StateType.RUN_LEFT;
		}
		
		return StateType.STAND;
	}

	public void reStartStatePlay() {
		if(Constants.selectedCharacter.PetIdx != 0) {
			StartCoroutine(statePlay());
		}
	}

	IEnumerator statePlay() {
		switch(checkState()) {
			case StateType.STAND:
				ainmation.playIdle();
				move (DirectionType.NONE);
				yield return new WaitForSeconds(STATE_CHANGE_TIME_STAND);
				break;
			case StateType.RUN_RIGHT:
				ainmation.playRun();
				move (DirectionType.RIGHT);
				yield return new WaitForSeconds(STATE_CHANGE_TIME_RUN);
				break;
			case StateType.RUN_LEFT:
				ainmation.playRun();
				move (DirectionType.LEFT);
				yield return new WaitForSeconds(STATE_CHANGE_TIME_RUN);
				break;
		}

		// Each pass ends by starting a new coroutine, and the chain stops only when this object is
		// deactivated or destroyed.
		StartCoroutine(statePlay());
	}
	
	void move (DirectionType direction) {
		switch(direction) {
			case DirectionType.LEFT:
				animationRigidBody.transform.localScale = leftV3;
				animationRigidBody.isKinematic = false;
				
				// A new push is added only when the direction changes or the pet has nearly
				// stopped (speed below 0.1), so repeated passes in the same direction do not stack
				// force.
				if(preMoveDirection != DirectionType.LEFT || animationRigidBody.velocity.sqrMagnitude < 0.01f) {
					animationRigidBody.AddForce(runLeftV3);
				}
				
				preMoveDirection = DirectionType.LEFT;
				
			break;
			
			case DirectionType.NONE:
				animationRigidBody.transform.localScale = leftV3;
				// Standing makes the body kinematic, which halts physics movement, and turns the
				// pet to face left.
				animationRigidBody.isKinematic = true;
				
				preMoveDirection = DirectionType.NONE;
			break;
			
			case DirectionType.RIGHT:
				animationRigidBody.isKinematic = false;
				animationRigidBody.transform.localScale = rightV3;
				
				if(preMoveDirection != DirectionType.RIGHT || animationRigidBody.velocity.sqrMagnitude < 0.01f) {
					animationRigidBody.AddForce(runRightV3);
				}
				
				preMoveDirection = DirectionType.RIGHT;
			break;
			
			// FREE pushes right like RIGHT but leaves the scale and kinematic state unchanged.
			case DirectionType.FREE:
				if(preMoveDirection != DirectionType.RIGHT || animationRigidBody.velocity.sqrMagnitude < 0.01f) {
					animationRigidBody.AddForce(runRightV3);
				}
				
				preMoveDirection = DirectionType.RIGHT;
			break;
		}
	}
}
