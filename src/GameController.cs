/*
 * Runs a level. Awake sets the state to GamePlay, spawns the selected car at LevelManager's start
 * transform, points the RCC camera at it and collects its chain joints, so _posStar must already
 * be set at that point. One second later the joint break limits are set according to the selected
 * car. Pause, resume, level complete and level fail are passed on to every CarController, the
 * camera rig and the end-point fireworks. Resuming after a failure respawns the player car at a
 * checkpoint, removes the AI car and hands its waypoint progress to the AI object present 0.1 s
 * later.
 */
using UnityEngine;

using RCC;

public class GameController : MonoBehaviour
{
    public static GameController Instance;

	public GameObject obj_CoinParticle;
    public GameObject[] _cars;
    CharacterJoint[] _jointsInGame;
    GameObject _EnabledCar;

    RCC_Camera _scrCamera;

    private void OnEnable()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    private void OnDisable()
    {
        if (Instance)
        {
            Instance = null;
        }
    }


    private void Awake()
    {
        StaticVariables.mGameState = eGAMESTATE.GamePlay;
        Instance = this;
        SetCarData(LevelManager.Instance._posStar);
    }

    void SetCarData(Transform _posObj)
    {

        // _cars is indexed by iSelectedCar - 1, so car 1 uses element 0. The spawned car must have
        // a CameraRotationScripts in its children for the camera target to be found.
        _EnabledCar = Instantiate(_cars[StaticVariables.iSelectedCar - 1], _posObj.position, _posObj.rotation);
        _EnabledCar.SetActive(true);

        _scrCamera = FindObjectOfType<RCC_Camera>();
        _scrCamera.playerCar = _EnabledCar.GetComponentInChildren<CameraRotationScripts>().transform;

        _jointsInGame = _EnabledCar.GetComponentsInChildren<CharacterJoint>();

      
        
    }
    void Start()
    {
        Invoke("SetJointAfterDelay", 1);
    }

    void SetJointAfterDelay()
    {
        foreach (CharacterJoint _joint in _jointsInGame)
        {
            // Each car step adds 500 to both limits; for example, car 3 gives a breakForce of
            // 25000 + 2 * 500 = 26000 and a breakTorque of 11000.
            _joint.breakForce = (25000 + ((StaticVariables.iSelectedCar - 1) * 500));
            _joint.breakTorque = (10000 + ((StaticVariables.iSelectedCar - 1) * 500));
        }
    }

    Transform _resumePt;
    public void OnResumeGameSuccess(Transform posObj)
    {
        _resumePt = posObj;
        Invoke("ResumeAfterDelay", 0.2f);
       }


    int wayPointCount = 0;
    void ResumeAfterDelay()
    {
        // Both references are taken before SetCarData replaces _EnabledCar, so the old player car
        // and the AI object named "CarAI" can be destroyed afterwards.
        GameObject _tempCar = _EnabledCar;//To destroy this object
        GameObject _tempAI = GameObject.Find("CarAI");//To destroy this object

        wayPointCount = _tempAI.GetComponent<Opsive.UltimateCharacterController.Utility.RCC_AICarController>().currentWaypoint;
        // This moves the checkpoint transform itself to a height of 2.2 before the car is spawned
        // there.
        _resumePt.position = new Vector3(_resumePt.position.x, 2.2f, _resumePt.position.z);
        SetCarData(_resumePt);

        Invoke("SetJointAfterDelay", 0.1f);
        Destroy(_tempCar);
        Destroy(_tempAI);

        StaticVariables.mGameState = eGAMESTATE.GamePlay;

        // SetPoint runs 0.1 s later, after the destroyed AI object is gone, and gives the saved
        // waypoint index to whichever object named "CarAI" exists then.
        Invoke("SetPoint", 0.1f);
    }

    void SetPoint()
    {
        
        GameObject _tempAI = GameObject.Find("CarAI");
        _tempAI.GetComponent<Opsive.UltimateCharacterController.Utility.RCC_AICarController>().SetCurrentWayPoint(wayPointCount);
    }

    public void ShowLevelFail()
    {
        SetLFCinematic();
        UIHandler.Instance.ShowLevelFail();

    }

    public void ShowLevelComplete()
    {
        SetLCCinematic();
        UIHandler.Instance.ShowLevelComplete();
    }

    /// <summary>
    /// Every car becomes kinematic and a pause interstitial is requested; OnResume only undoes the
    /// kinematic freeze.
    /// </summary>
    public void OnPause()
    {
        CarController[] _objCC = FindObjectsOfType<CarController>();
        foreach (CarController _objCtrl in _objCC)
        {
            _objCtrl.OnPause(true);
        }

        if (PluginManager.Instance)
            PluginManager.Instance.ShowPauseToHomeInterstitalAd();
        
    }

    public void OnResume()
    {
        CarController[] _objCC = FindObjectsOfType<CarController>();
        foreach (CarController _objCtrl in _objCC)
        {
            _objCtrl.OnPause(false);
        }
    }

    /// <summary>
    /// The fireworks coroutine runs on this controller. The scene needs exactly one EndPointScript
    /// and one CameraRotationScripts, or FindObjectOfType returns null here.
    /// </summary>
    void SetLCCinematic()
    {
        StartCoroutine(FindObjectOfType<EndPointScript>().waitforblast());
        FindObjectOfType<CameraRotationScripts>().OnLevelComplete();

        CarController[] _objCC = FindObjectsOfType<CarController>();
        foreach (CarController _objCtrl in _objCC)
        {
            _objCtrl.OnLC();
        }
    }

    void SetLFCinematic()
    {
        FindObjectOfType<CameraRotationScripts>().OnLevelFailed();

        CarController[] _objCC = FindObjectsOfType<CarController>();
        foreach (CarController _objCtrl in _objCC)
        {
            _objCtrl.OnLF();
        }
    }
}
