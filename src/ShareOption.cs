/*
 * Two message handlers for sharing results; both have empty bodies.
 */
using UnityEngine;

public class ShareOption : MonoBehaviour {
	
	void shareFacebookCompleted() {
	}
	
	void facebookNotAvailable() {
	}
}
