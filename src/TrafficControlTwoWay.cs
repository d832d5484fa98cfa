using UnityEngine;

// Oncoming traffic: the scene turns these cars to face the player, so they drive toward it.
public class TrafficControlTwoWay : TrafficControl {
}
