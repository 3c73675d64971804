/*
 * SignController hands its prefab to every _SignCarrier through a static field and holds the
 * shared draw flag and speed. Each carrier places a copy of the prefab in front of itself, sizes
 * its particles by depth, emits while draw is set and clears draw after five seconds.
 */
using UnityEngine;

public class SignController : MonoBehaviour {
	public static bool draw = false;
	public static float Speed = 3.0f;
	public GameObject SignPerfab;
	// Use this for initialization
	void Start () {
		_SignCarrier.scPrefab = SignPerfab;
	}
}

public class _SignCarrier : MonoBehaviour
{
	[HideInInspector]
	public GameObject prefab;
	public static GameObject scPrefab;
	float coef;
	float TimeToWait=5;
	
	public void Start()
	{
		// For z = -50 coef is 2, so particles get size 0.8; an orthographic main camera doubles
		// coef to 4.
		coef = -transform.position.z/25.0f;
		if(Camera.main.orthographic)coef*=2;
		if(scPrefab!=null)
		{
			Vector3 pos = new Vector3(transform.position.x,transform.position.y,transform.position.z+coef);
			prefab = Instantiate(scPrefab,pos,transform.rotation) as GameObject;
			prefab.transform.parent = gameObject.transform;
		}
		
		if(!prefab)return;
		
		prefab.GetComponent<ParticleEmitter>().maxSize = 0.4f*coef;
		prefab.GetComponent<ParticleEmitter>().minSize = 0.4f*coef;
		prefab.GetComponent<ParticleEmitter>().rndVelocity = new Vector3(coef,coef,0);
	}
	
	public void reCalcPos()
	{
		if(prefab==null)return;
		prefab.transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z+coef);
	}
	
	// Update is called once per frame
	void Update () {
		if(prefab ==null) return;
		if(SignController.draw)
		{
			prefab.GetComponent<ParticleEmitter>().emit = true;
			TimeToWait-=Time.deltaTime;
			// Any carrier reaching five seconds of drawing clears the shared flag for all
			// carriers.
			if(TimeToWait<=0)
			{
				SignController.draw = false;
				TimeToWait=5.0f;
			}
		}
		else
		{
			prefab.GetComponent<ParticleEmitter>().emit = false;
			TimeToWait = 5;
		}
	}
	
	void OnDisable()
	{
		if(prefab!=null)prefab.GetComponent<ParticleEmitter>().emit = false;
	}
}
