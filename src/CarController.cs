/*
 * Sets up a player or AI vehicle at start and reacts to game events. On levels 1 and 2 the player
 * car gets fixed low engine values, and each frame the AI car's top speed and braking follow the
 * shared b_IsMove and b_IsBreak flags. On later levels a repeating coroutine raises the AI car's
 * top speed by 3 or 4 every few seconds, up to 75. Trigger contacts end the level, record
 * checkpoints or collect coins, and a broken chain fails the level. GameController calls OnLC,
 * OnLF and OnPause to damp or freeze the car.
 */
using RCC;
using Opsive.UltimateCharacterController.Utility;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarController : MonoBehaviour
{
    [Header("AI Related:")]
    public bool isAICar = false;
    RCC_AICarController _AICarScript;

    float m_fRandomVariationTime;

    RCC_CarControllerV3 _carControllerScript;
    public GameObject obj_FireEffects;

    Vector3 _velocity;
    /// <summary>
    /// Starting top speed for the AI car; on levels 1 and 2 it starts at zero and only becomes 17
    /// while b_IsMove is true.
    /// </summary>
    float _fCarSpeed = 17f;

    void Start()
    {
        _carControllerScript = GetComponent<RCC_CarControllerV3>();

        if (isAICar)
        {
            _AICarScript = GetComponent<RCC_AICarController>();
            SetDifficultyBasedOnLevels();
            // The coroutine is started before the speed is zeroed, but its first change comes only
            // after a 3 to 5 s wait.
            if (StaticVariables.iSelectedLevel <= 2)
            {
                _fCarSpeed = 0f;
            }
            _AICarScript.maximumSpeed = _fCarSpeed;
        }

       

        // On levels 1 and 2 every car's maxspeed is set to 20, and the player car is then
        // overridden to 16.5 with its own torque and RPM limits.
        if (StaticVariables.iSelectedLevel <= 2)
        {
            
            _carControllerScript.maxspeed = 20;
            if (!isAICar)
            {
                _carControllerScript.maxspeed = 16.5f;
                _carControllerScript.engineTorque = 750f;
                _carControllerScript.brakeTorque = 1500f;
                _carControllerScript.maxEngineRPM = 3500f;
                _carControllerScript.minEngineRPM = 1000f;
                
            }
        }
        else
        {
            _carControllerScript.maxspeed = 250f;
        }
    }

    private void Update()
    {
        if (!isAICar)
            return;

        if (StaticVariables.iSelectedLevel <= 2)
        {
            _AICarScript.maximumSpeed = _fCarSpeed;
            _AICarScript.inBrakeZone = StaticVariables.b_IsBreak;

            // When b_IsMove is false, the speed moves a deltaTime fraction toward zero each frame,
            // so at 60 fps it loses about 1.7% per frame; as soon as b_IsMove is true again it
            // jumps straight back to 17.
            if (StaticVariables.b_IsMove == false && _fCarSpeed > 0)
            {
                _fCarSpeed = Mathf.Lerp(_fCarSpeed, 0, Time.deltaTime);
            }
            else if(StaticVariables.b_IsMove == true && _fCarSpeed < 17)
            {
                _fCarSpeed = 17;
            }
        }
    }

    void SetDifficultyBasedOnLevels()
    {
        m_fRandomVariationTime = Random.Range(3f, 5f);

        StartCoroutine(ChangeAfterDelay());
    }

    IEnumerator ChangeAfterDelay()
    {
        yield return new WaitForSeconds(m_fRandomVariationTime);

        // Later waits are 5 to 8 s. The integer Range(3, 5) adds 3 or 4, so from 17 the cap of 75
        // is reached after 15 to 20 raises.
        m_fRandomVariationTime = Random.Range(5f, 8f);

        if (StaticVariables.iSelectedLevel > 2)
        {
            _fCarSpeed += Random.Range(3, 5);
        }

        if (_fCarSpeed > 75)
            _fCarSpeed = 75;

       _AICarScript.maximumSpeed = _fCarSpeed;

        // The coroutine restarts itself, so the loop runs until the car's GameObject is
        // deactivated or destroyed.
        StartCoroutine(ChangeAfterDelay());
    }

    private void OnTriggerEnter(Collider _col)
    {
        // Outside GamePlay all triggers are ignored, so once the state leaves GamePlay at level
        // end, no further finish, checkpoint or coin events happen.
        if (StaticVariables.mGameState != eGAMESTATE.GamePlay)
            return;

        if(_col.CompareTag("EndPoint"))
        {
            if (isAICar == false)
            {
                // The state is changed before the level-complete call, so a second end-point
                // contact or a chain break in the same moment cannot also end the level.
                StaticVariables.mGameState = eGAMESTATE.None;                
                GameController.Instance.ShowLevelComplete();
            }
        }
        else if(_col.CompareTag("CheckPoint"))
        {
            if (isAICar == false)
            {
                UIHandler.Instance.UpdateCheckPoint(_col.transform);
            }

        }
        else if (_col.CompareTag("Coin"))
        {
            // Either car can collect a coin. Turning off both the object and the collider stops
            // the same coin from being counted twice.
            Instantiate(GameController.Instance.obj_CoinParticle, _col.gameObject.transform.position, Quaternion.identity);
            UIHandler.Instance.UpdateReward();
            _col.gameObject.SetActive(false);
            _col.enabled = false;
        }
    }
    public void OnChainBroke()
    {


        // JointBrokenScript calls this on every car, and this state check lets only the first call
        // show the level-fail screen.
        if (StaticVariables.mGameState != eGAMESTATE.GamePlay)
            return;

        StaticVariables.mGameState = eGAMESTATE.None;
        GameController.Instance.ShowLevelFail();

    }

    public void OnLC()
    {
        if (isAICar)
        {
            _AICarScript.maximumSpeed = 3f;
        }

        _carControllerScript.canControl = false;
        // GetComponentsInChildren includes the root, so every body in the car, including the chain
        // parts, gets a drag of 1 and slows to a stop.
        Rigidbody [] _rigidBodyOtherCar = GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rb in _rigidBodyOtherCar)
        {
            rb.drag = 1f;
        }
        GetComponent<Rigidbody>().drag = 1f;
    }
    public void OnLF()
    {
        if (SoundsHandler.Instance)
        {
            SoundsHandler.Instance.OnPlayEffect(eEffectSoundSource.Drone);
        }

        obj_FireEffects.SetActive(true);
        // After a failure the car is stopped in the same way as after a level complete, with the
        // fire effect shown on top.
        OnLC();//SAME AS LEVEL COMPLETE DON'T MOVE VEHICLE.
    }

    public void OnPause(bool isPause)
    {
        // Only the root Rigidbody is made kinematic, which freezes the car while paused; passing
        // false releases it again.
        gameObject.GetComponent<Rigidbody>().isKinematic = (isPause);
    }

}
