/*
 * Holds a bike number set in the Inspector and returns it on request.
 */
using UnityEngine;

public class get_bike_num : MonoBehaviour
{
    public int bike_num;
    void Start()
    {

    }

    void Update()
    {

    }

    public int return_bike_num()
    {

        return bike_num;
    }
}
