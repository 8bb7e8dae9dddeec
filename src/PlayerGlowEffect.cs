/*
 * Each frame, pulses the scale along a looping curve and sets the multiplicator to one minus the
 * game transparency.
 */
using UnityEngine;

[RequireComponent(typeof(ParentTransparencyAdopter))]
public class PlayerGlowEffect : MonoBehaviour {

	private ParentTransparencyAdopter pta;

	private Vector3 initialScale;
	public AnimationCurve scaleCurve;

	public float speed = 0.5f;

	private void Start() {
		initialScale = transform.localScale;
		pta = GetComponent<ParentTransparencyAdopter>();
	}

	private void Update () {

		pta.multiplicator = 1 - MainScript.instance.GameTransparency;

		// Curve input repeats from 0 to 1; at speed 0.5 one cycle takes 2 seconds.
		transform.localScale = initialScale * scaleCurve.Evaluate((Time.time * speed) % 1);
	}

}
