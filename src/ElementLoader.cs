/*
 * Runs a cooldown on a UI button: reset disables the button for fullTime seconds while Update
 * drains the loader image, then enables it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElementLoader : MonoBehaviour {

	public Image loader;
	public float loadedPercent;
	public int level;
	public int defaultLoadTime = 0;
	public int upgradeStep = 0;
	public int fullTime = 0;
	public float loadedTime = 0;

	private Button _button;

	private void Awake() {
		_button = GetComponent<Button>();
	}

	public void setLevel(int level) {
		// Stored one lower so level 1 gets no reduction: default 10, step 2 and setLevel(3) give a
		// fullTime of 6.
		this.level = level - 1;
		reset();
	}

	public void reset() {
		loadedTime = 0;
		fullTime = defaultLoadTime - upgradeStep * level;
		setEnabled(fullTime == 0);
	}

	void Update () {
		// A full time of zero never runs; reset has already left that button enabled.
		if (Time.timeScale == 0 || loadedTime == fullTime || fullTime == 0) return;
		loadedTime += Time.deltaTime;
		// Clamping makes loadedTime equal fullTime, which stops Update at its first check.
		if (loadedTime >= fullTime) loadedTime = fullTime;
		update(1 - loadedTime / fullTime);
	}

	private void update(float percent) {
		loader.fillAmount = percent;
		if (percent == 0) setEnabled(true);
	}

	private void setEnabled(bool enabled) {
		_button.enabled = enabled;
	}
}
