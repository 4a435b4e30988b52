/*
 * Unity calls OnJointBreak when a joint on this object breaks. The cars are found once and cached,
 * then each one receives OnChainBroke, which fails the level.
 */
using UnityEngine;

public class JointBrokenScript : MonoBehaviour
{
    CarController[] _carControllerScripts;

    void OnJointBreak(float breakForce)
    {
        if(_carControllerScripts == null)
        _carControllerScripts = FindObjectsOfType<CarController>();

        foreach (CarController _car in _carControllerScripts)
        {
            _car.OnChainBroke();
        }
    }
}
