using UnityEngine;
using System.Collections;

public class SpawnCrew : MonoBehaviour
{
	//THE CROWD ON THE DANCE FLOOR: RAVERS WALK IN ON HITS AND OUT ON MISSES

	// The dance floor lies between the tutorial's raver spots; ravers come and go by posRaverOut.
	Vector3 posRaver1 = new Vector3(2.39f, -2.97f, -1f);
	Vector3 posRaver2 = new Vector3(-2.05f, -0.08f, -1f);
	Vector3 posRaverOut = new Vector3(-12.05f, -0.08f, -1f);

	void Start()
	{
		GlobalGame.rave_indicator = GlobalGame.INITIAL_RAVERS;
		GlobalGame.max_ravers = GlobalGame.INITIAL_RAVERS;
		for (int i = 0; i < GlobalGame.INITIAL_RAVERS; i++)
		{
			Spawn();
		}
		// Only a continued round keeps its crowd; the next one starts fresh.
		GlobalGame.INITIAL_RAVERS = GlobalGame.NUM_INITIAL_RAVERS;
	}

	public void Spawn()
	{
		string crewName = GlobalGame.CREW_NAMES[Random.Range(0, GlobalGame.CREW_NAMES.Length)];
		GameObject crew = (GameObject)Instantiate(Resources.Load("Game/Prefab/Crew/" + crewName), posRaverOut, Quaternion.identity);
		crew.GetComponent<CrewMember>().finalPosition = new Vector3(Random.Range(posRaver2.x, posRaver1.x), Random.Range(posRaver1.y, posRaver2.y), posRaverOut.z);
	}

	public void Remove(int n)
	{
		GlobalGame.rave_indicator -= n;
		if (GlobalGame.rave_indicator < 0)
		{
			GlobalGame.rave_indicator = 0;
		}

		GameObject[] crews = GameObject.FindGameObjectsWithTag("Crew");
		for (int i = 0; i < n && i < crews.Length; i++)
		{
			// Untagged so that no globe or later miss picks a raver that is leaving.
			crews[i].tag = "Untagged";
			crews[i].GetComponent<CrewMember>().finalPosition = posRaverOut;
			Destroy(crews[i], 1f);
		}
	}

	public IEnumerator ShowGlobe(float delay, GameObject crew, bool isGreen, float height)
	{
		yield return new WaitForSeconds(delay);
		if (crew != null)
		{
			GameObject globe = (GameObject)Instantiate(Resources.Load("Game/Prefab/Globe"), crew.transform.position, Quaternion.identity);
			globe.GetComponent<Globe>().isGreen = isGreen;
			globe.transform.parent = crew.transform;
			globe.transform.localPosition = new Vector3(0, height, 0);
		}
	}
}
