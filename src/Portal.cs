/*
 * Places one real entry portal, one real exit portal and three decoys on the table, then plays
 * their timed light and sound effect. PortalEnter and PortalExit only store positions. SetPortals
 * must come after them, because it reads both to hide every portal, draw decoy positions,
 * reposition all five portals and start the PortalEffect coroutine. Each decoy takes its x from
 * one band of the table width and its z from the exit portal's side of the net.
 */
using UnityEngine;
using System.Collections;

public class Portal : MonoBehaviour {
	
	public Transform fakePortalA;
	public Transform fakePortalB;
	public Transform fakePortalC;
	public Transform enterPortal;
	public Transform exitPortal;
	
	/// <summary>
	/// Net margins along z: decoys on the positive side start at 0.2, and decoys on the negative
	/// side stop at -0.3.
	/// </summary>
	private const float netPositionPositive = 0.2f;
	private const float netPositionNegative = -0.3f;
	
	private const float tableLimitMinPosX = -1f;
	private const float tableLimitMaxPosX = 1f;
	/// <summary>
	/// These are the x band edges. With the table limits of ±1, they split the width into three
	/// bands, with ±0.3 bounding the middle one.
	/// </summary>
	private const float tableZonePositive = 0.3f;
	private const float tableZoneNegative = -0.3f;
	
	private const float tableLimitMinPosZ = -2f;
	private const float tableLimitMaxPosZ = 2f;
	
	private Vector3 enterPortalPosition;
	private Vector3 exitPortalPosition;

	/// <summary>
	/// Start overwrites both delays through SetPortalEffectTime, unless Turbo is negative.
	/// </summary>
	private float delayPortalEnterEffect = 0.1f;
	private float delayPortalExitEffect = 0.55f;

	//1 = izquierda de la mesa
	private const int TABLE_LEFT = 1;
	//2 = centro de la mesa
	private const int TABLE_CENTER = 2;
	//3 = derecha de la mesa
	private const int TABLE_RIGHT = 3;
	
	void Start(){
		SetPortalEffectTime();
	}
	
	void PortalExit (Vector3 exitPosition){
		exitPortalPosition = exitPosition;
	}
	
	void PortalEnter (Vector3 enterPosition){
		enterPortalPosition = enterPosition;
	}
	
	void SetPortals(){
		ShutdownPortals();
		StopCoroutine(PortalEffect());
		
		Vector3 fakePortalPositionA = GenerateRandomPosition(enterPortalPosition, exitPortalPosition, TABLE_CENTER);
		Vector3 fakePortalPositionB = GenerateRandomPosition(enterPortalPosition, exitPortalPosition, TABLE_LEFT);
		Vector3 fakePortalPositionC = GenerateRandomPosition(enterPortalPosition, exitPortalPosition, TABLE_RIGHT);
		
		PlayPortalEffectSound();
		
		// Decoys are placed by localPosition, while the real portals use world position, so
		// generated coordinates are relative to each decoy's parent.
		SpawnPortal(fakePortalPositionA, fakePortalA);
		SpawnPortal(fakePortalPositionB, fakePortalB);
		SpawnPortal(fakePortalPositionC, fakePortalC);
		
		SpawnRealPortal(exitPortalPosition, exitPortal);
		SpawnRealPortal(enterPortalPosition, enterPortal);
		
		StartCoroutine(PortalEffect());
		
	}
	
	void SpawnPortal(Vector3 position, Transform portal){
		portal.gameObject.SetActive(true);
		portal.localPosition = position;
	}
	
	void SpawnRealPortal(Vector3 position, Transform portal){
		portal.gameObject.SetActive(true);
		portal.position = position;
		
	}
	
	void ShutdownPortals(){
		enterPortal.gameObject.SetActive(false);
		exitPortal.gameObject.SetActive(false);
		
		fakePortalA.gameObject.SetActive(false);
		fakePortalB.gameObject.SetActive(false);
		fakePortalC.gameObject.SetActive(false);
	}
	
	Vector3 GenerateRandomPosition (Vector3 enterPosition, Vector3 exitPosition, int zone) {
		
		float posX = 0;
		// y stays 0, so decoys sit at their parent's local height.
		float posY = 0;
		float posZ = 0;
		
		Vector3 portalSpawn;
		
		float minPosX = 0;
		float maxPosX = 0;
		
		switch(zone){
		// Example: TABLE_LEFT draws x in [0.3, 1], TABLE_CENTER in [-0.3, 0.3] and TABLE_RIGHT in
		// [-1, -0.3]. Any other zone leaves both bounds at 0 and gives x 0.
		case TABLE_LEFT:
			minPosX = tableZonePositive;
			maxPosX = tableLimitMaxPosX;
			break;
		case TABLE_CENTER:
			minPosX = netPositionNegative;
			maxPosX = tableZonePositive;
			break;
		case TABLE_RIGHT:
			minPosX = tableLimitMinPosX;
			maxPosX = tableZoneNegative;
			break;
		}
		
		posX = GeneratePosX(enterPosition, exitPosition, minPosX, maxPosX);
		posZ = GeneratePosZ(exitPosition);		
		
		portalSpawn = new Vector3 (posX, posY, posZ);
		return portalSpawn;
	}
	
	float GeneratePosX(Vector3 enterPos, Vector3 exitPos, float minRange, float maxRange){
	
		float portalPos = 0;
		float randomPos = 0;
		
		randomPos = Random.Range(minRange,maxRange);
		
		if(randomPos == enterPos.x || randomPos == exitPos.x){
			GeneratePosX(enterPos, exitPos, minRange, maxRange);
		}
		else {
			portalPos = randomPos;
		}
		
		return portalPos;
	}
	
	float GeneratePosZ(Vector3 exitPosition){
		float portalPos = 0;
		float randomPos = 0f;
		float minNetRange = 0f;
		float maxNetRange = 0f;
		
		// The decoy lands on the exit's half of the table: exit z 1.5 gives z in [0.2, 2], and
		// exit z -1 gives z in [-2, -0.3]. An exit z of exactly 0 leaves both bounds at 0 and
		// yields 0.
		if(exitPosition.z > 0){
			minNetRange = netPositionPositive;
			maxNetRange = tableLimitMaxPosZ;
			
		} else if(exitPosition.z < 0){
			minNetRange = tableLimitMinPosZ;
			maxNetRange = netPositionNegative;
		}
		
		randomPos = Random.Range(minNetRange,maxNetRange);

		// A draw that exactly matches the exit's z is nudged 0.1 toward the net, so 1.2 becomes
		// 1.1 and the decoy does not share the exit's depth.
		if(randomPos == exitPosition.z){
			if (randomPos > 0){
				randomPos -= 0.1f;
			}else if(randomPos < 0){
				randomPos += 0.1f;
			}
		}
		
		portalPos = randomPos;
		
		return portalPos;

	}
	
	IEnumerator PortalEffect(){
		
		// Timeline: the exit light resets at once. After the enter delay, the entry rings rise and
		// spin. After a further exit delay (0.1 s then 0.65 s, or 0.5 s in turbo), the exit light
		// scales out.
		iTweenEvent.GetEvent(exitPortal.FindChild("Light").gameObject, "Reset").Play();
		
		yield return new WaitForSeconds(delayPortalEnterEffect);
		
		PlayPortalEnterSound();
		iTweenEvent.GetEvent(enterPortal.FindChild("Entra1").gameObject, "Sube").Play();
		iTweenEvent.GetEvent(enterPortal.FindChild("Entra1").gameObject, "Gira").Play();
		iTweenEvent.GetEvent(enterPortal.FindChild("Entra2").gameObject, "Sube").Play();
		iTweenEvent.GetEvent(enterPortal.FindChild("Entra2").gameObject, "Gira").Play();
		
		yield return new WaitForSeconds(delayPortalExitEffect);
		
		PlayPortalExitSound();
		iTweenEvent.GetEvent(exitPortal.FindChild("Light").gameObject, "ScaleSale").Play();
		
	}

	void SetPortalEffectTime(){
		// Turbo 0 gives a 0.65 s exit delay and any positive value gives 0.5 s; the entry delay is
		// 0.1 s either way.
		if(EncryptedPlayerPrefs.GetInt("Turbo",0) == 0){
			delayPortalEnterEffect = 0.1f;
			delayPortalExitEffect = 0.65f;
		} else if(EncryptedPlayerPrefs.GetInt("Turbo",0) > 0){
			delayPortalEnterEffect = 0.1f;
			delayPortalExitEffect = 0.50f;
		}
	}
	
	void PlayPortalEnterSound(){
		// Each sound is a prefab instantiated from Resources; this class keeps no reference to the
		// instance.
		GameObject portalEnterSound = (GameObject)Instantiate(Resources.Load("Sound/PortalInClip", typeof(GameObject)));
	}
	
	void PlayPortalExitSound(){
		GameObject portalExitSound = (GameObject)Instantiate(Resources.Load("Sound/PortalOutClip", typeof(GameObject)));
	}
	
	void PlayPortalEffectSound(){
		GameObject portalEffectSound = (GameObject)Instantiate(Resources.Load("Sound/PortalEffectClip", typeof(GameObject)));
		// StopPortalEffectSound searches for this fixed name and destroys the first object it
		// finds with it.
		portalEffectSound.name = "PortalEffectClip";
	}
	
	void StopPortalEffectSound(){
		if(GameObject.Find("PortalEffectClip")){
			GameObject portalEffectClip = GameObject.Find("PortalEffectClip");
			Destroy(portalEffectClip);
		}
	}
}
