using UnityEngine;

public class L29_ClickAndPlayAnimation : Privibex.ClickEventMobile {
	
	public Animation[] anm;
	public bool HasAudio = false;
	public bool PlayOnce = false;
	public bool HasReverse = false;
	public bool PlaySoundOnReverse = false;
	public float delay = 0;
	
	private System.Action callback_action;
	private bool run_callback_once = false;
	
	//speed can be 1 or -1
	private float _speed = 1;
	
	private bool _has_carrier = true;
	
	// Use this for initialization
	void Start () {
		// A reversible object must keep answering clicks, so one-shot mode is turned off here.
		if (HasReverse) PlayOnce = false;
		
		foreach (Animation a in anm) {
			// Set to Once so a reversed clip stops at its start instead of looping back around.
			a.wrapMode = WrapMode.Once;
		}
	}
	
	public override void Click (GameObject myGO) {
		if (HasReverse) {
			// _speed holds the direction of this click; it is flipped at the end so the next click
			// plays the other way.
			SetSpeed(_speed);
			if (_speed == 1) {
				SetTime(0);
				if (HasAudio) GetComponent<AudioSource>().Play();
			}
			
			else {
				// Playing backwards has to start from the end, normalized time 1.
				SetTime(1);
				if (HasAudio && PlaySoundOnReverse) GetComponent<AudioSource>().Play();
			}
			_speed *= -1;
			
			
		}
		else if (HasAudio) {
			GetComponent<AudioSource>().Play();
		}

		// The delayed path also runs the callback, so a set callback forces it even when delay is
		// zero.
		if (delay !=0 || callback_action != null) {
			//delay in seconds to next frame - delays playing of all animations together!
			PlayWithDelay();	
		}
		else {
			foreach (Animation a in anm) {
				// Stops at the first animation already playing, so later entries in anm are not
				// restarted.
				if (a.isPlaying) break;
				a.Play();	
			}
		}
		
		if (_has_carrier) {
			RemoveSignCarrier();
		}
	}
	
	public void SetCallback(System.Action action, bool run_once = false) {
		//have callback ACTION
		callback_action = action;
		run_callback_once = run_once;
	}
	
	void PlayWithDelay(System.Action action = null) {
		
		StartCoroutine(AnimationExtensions.PlayWithDelay(anm, delay, ExternalCallback));	
		
	}
	
	// Update is called once per frame
	public void Update () {
		base.Update();
		
		// Only a one-shot object stays locked once it has played.
		if (!PlayOnce) isPlaying = false;
		//mark as playing in main behavoir - base class
		if (anm[0].isPlaying) {
			isPlaying = true;
		}
		
	}
	
	void SetSpeed(float speed) {
		if (speed > 1) speed = 1;
		else if (speed < -1) speed = -1;
		
		foreach (Animation a in anm) {
			foreach (AnimationState state in a)  {
           		state.speed = speed;
			}	
		}
	}
	
	//is in normalized time (0 - 1)
	void SetTime(float time) {
		if (time > 1) time = 1;
		else if (time < 0) time = 0;
		
		foreach (Animation a in anm) {
			foreach (AnimationState state in a)  {
           		state.normalizedTime = time ;
			}	
		}
	}
	
	//removes sign on first time click event
	void RemoveSignCarrier() {
		// The sign is removed only for one-shot objects, and only the first time.
		if (!PlayOnce) return;
		_SignCarrier carrier = GetComponent<_SignCarrier>();
		if (carrier != null) {
			Destroy(carrier);
		}
		
		_has_carrier = false;
	}
	
	void ExternalCallback() {
		if (callback_action == null) return;
		
		//activate callback
		callback_action();
		
		if (run_callback_once) {
			// A one-shot callback is cleared after it fires once.
			callback_action = null;		
		}
	}
}
