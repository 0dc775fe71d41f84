/*
 * Countdown on top of BaseMotion: once started it lowers time each frame and reports it, and at
 * zero either restarts from the initial value with onTimerLoop or fires onComplete once.
 */
using UnityEngine;

/**
 * 
 * Класс таймера
 * 
 **/

public class Timer : BaseMotion {
	public delegate void onTimerDelegate(float time);
	public delegate void onTimerLoopDelegate();

	//событие, получает время
	public event onTimerDelegate onTimerUpdate;
	//событие, сигнализирует об окончании таймера
	public event onTimerLoopDelegate onTimerLoop;

	public float time = 0;
	public bool loop = false;

	private float _timeDefault;
	//закончил отсчет или нет
	private bool _completed;


	private void Start() {
		// The duration is whatever time holds when Start runs; reset and loop return to it.
		this._timeDefault = this.time;
		this._completed = false;
	}
	
	private void Update() {
		// Time.timeScale 0 freezes the countdown.
		if (!this.started || this._completed || Time.timeScale == 0) return;
		if (this.time > 0) {
			this.time -= Time.deltaTime;
			// The last tick can pass below zero: 0.01 left minus a 0.016 frame reports -0.006.
			if (this.onTimerUpdate != null) this.onTimerUpdate(this.time);
		}
		else if (!this._completed) {
			if (this.loop) {
				this.time = this._timeDefault;
				if(this.onTimerLoop != null) this.onTimerLoop();
			}
			else {
					this._completed = true;
					if (this.onComplete != null) this.onComplete(this.onCompleteArgs);
					if (this.once) Destroy(this);
			}
		}
		if (this.onUpdate != null) this.onUpdate();
	}

	public override void start() {
		if (this.onStart != null) this.onStart();
		this.started = true;
	}

	public void stop() {
		// stop keeps the remaining time, so start resumes from there.
		this.started = false;
	}
	public void reset() {
		this.started = true;
		this.time = this._timeDefault;
	}
}
