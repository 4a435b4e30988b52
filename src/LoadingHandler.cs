using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// LoadingScene's script: loads the scene MenuHandler or UIHandler stored before loading this one.
/// </summary>
public class LoadingHandler : MonoBehaviour
{
    void Start()
    {
        SceneManager.LoadScene(StaticVariables.sSceneToBeLoaded);
    }
}
