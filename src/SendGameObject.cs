/*
 * A delegate type for events that pass one GameObject, such as a piece that has fallen.
 */
using UnityEngine;

public delegate void SendGameObject (GameObject obj);
