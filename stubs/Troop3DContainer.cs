// Stand-in for the game's 3D troop model (Troop3DContainer): it keeps the troop template it
// shows, its animation speed and the handler for taps on it.
using System;
using com.torvinex.wolf.config;
using UnityEngine;

public class Troop3DContainer : MonoBehaviour {
	TroopTemplate template;
	float speed = 1f;

	public bool HasTroop {
		get { return template != null; }
	}

	public Action TapIntercept { get; set; }

	public void Setup(TroopTemplate template) {
		this.template = template;
	}

	public void SetSpeed(float speed) {
		this.speed = speed;
	}
}
