/*
 * Spawns a prefab at the pointer when it goes down and plays a random clip each time. Spawned
 * objects are kept in Bloors, oldest first, with rising render queues so newer ones draw later.
 * Once the list passes ten entries, the oldest is destroyed for each new one. Other scripts may
 * also remove entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class BloorMaker : Privibex.ClickEventMobile {

    public GameObject prefab;
    public List<GameObject> Bloors;
	
	public AudioClip[] audioClips;

	void OnDestroy()
	{
		foreach(GameObject go in Bloors)
		{
			Destroy(go);
		}
		
		Bloors.Clear();
	}
	
	// Use this for initialization
	void Start () {
	Bloors=new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update () {
		base.Update ();
	}
    private int copyCount = 0;
	
    public override void Down(Vector3 pos)
    {
    
	 // move from screen to world coords
		float _x=Camera.main.ScreenToWorldPoint(pos).x;
		float _y=Camera.main.ScreenToWorldPoint(pos).y;
        // Only the screen point's world x and y are kept; z is fixed.
        Vector3 v = new Vector3(_x,_y,-1.601154f);
        // refresh if more than 10 were made
		int sound_id=Random.Range(0,audioClips.Length);
		GetComponent<AudioSource>().clip=audioClips[sound_id];
		GetComponent<AudioSource>().Play();
		
        // With 11 entries, index 0 is destroyed and the new one appended, so the count stays at
        // 11, and queues are renumbered 3100 to 3110 to match list order.
        if(Bloors.Count>10)
        {
            Destroy(Bloors[0]);
            Bloors.RemoveAt(0);
            Bloors.Add(Instantiate(prefab,v,Quaternion.identity) as GameObject);

            for (int i = 0; i < Bloors.Count;i++ )
            {
                Bloors[i].GetComponent<Renderer>().material.renderQueue = 3100 + i;
            }
        }
        else
        {
            GameObject go = Instantiate(prefab, v, Quaternion.identity) as GameObject;
            go.GetComponent<Renderer>().material.renderQueue = Bloors.Count + 3100;
            Bloors.Add(go);
        }
    }
}
