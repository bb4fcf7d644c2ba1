using UnityEngine;

public class Fengche : MonoBehaviour
{
    private float time;
    private float angle;
    private float ran;

    // Use this for initialization
    void Start()
    {
        time = Time.time;
        ran = UnityEngine.Random.Range(-1f, 1f);
    }

    // Update is called once per frame
    void Update()
    {

        // Without wind the clock still moves on, so the blades do not jump when wind returns.
        if (GameData.windCount == 0)
        {
            time = Time.time;
            return;
        }
        // Elapsed time times 5 times windCount, minus a random amount fixed at Start, so each
        // windmill turns at a slightly different rate. The sign follows wind.x.
        angle = (Time.time - time) * 5 * GameData.windCount;
        angle -= ran;
        if (GameData.wind.x >= 0)
        {
            angle = -angle;
        }
        time = Time.time;
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z - angle);
    }
}
