/*
 * Reports whether the device can reach the internet. Carrier data or a local area network counts
 * as connected; NotReachable and any other state return false.
 */
using UnityEngine;

public class TestConnection : MonoBehaviour {

    //Chequea si hay una conexion a internet.

    public static bool TestInternetConnection()
    {
        // The first three cases also log a message; the final fallback returns false without
        // logging.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            debugmostrar.mostrar("Android hay conexion");
            return true;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            debugmostrar.mostrar("Android hay conexion");
            return true;
        }
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            debugmostrar.mostrar("Android no hay conexion");
            return false;
        }
        else
        {

            return false;
        }
    
    }
    
}
