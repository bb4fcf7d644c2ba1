/*
 * Holds inspector references to a ball and a camera, plus size and distance settings.
 */
using UnityEngine;

public class FlyBallModel : MonoBehaviour
{
    public GameObject ball;

    public Camera cam;

    public float width = 0.82f, height = 0.28f, distance = 10;
    public Vector3 tmp;
    private float width1, height1;
}
