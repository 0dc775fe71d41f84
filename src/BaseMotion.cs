/*
 * Base component for the motion classes: it holds the callbacks, speed, acceleration and the
 * started and completed flags that subclasses check. Pause clears started and, given a positive
 * time, invokes resume by name that many seconds later.
 */
using UnityEngine;

public class BaseMotion : MonoBehaviour {
	
	public delegate void OnComplete(params object[] args);
	public delegate void OnUpdate();
	
	public OnUpdate onStart; 
	public OnComplete onComplete;
	public OnUpdate onUpdate;
	public object[] onCompleteArgs;
	
	public bool once = true;
	
	public bool completed;
	public bool started;
	
	public float speed;
	public float acceleration;
	
	void Update(){
		
		if (onUpdate != null && Time.timeScale != 0)
			onUpdate ();
		
	}
	
	void OnDestroy(){
		CancelInvoke ();
		CancelInvoke ("resume");

	}
	
	public virtual void start(){
		started = true;
	}
	
	public virtual void pause(float time = 0){
		started = false;
		
		if(time > 0)
			Invoke ("resume", time);
	}
	
	public virtual void resume(){
		started = true;
	}
	
	
}
