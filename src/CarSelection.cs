/*
 * Turns a click or tap in the car-selection scene into a menu action. It casts a ray from _camera
 * through the pointer, and the name of the first object hit selects a case in carSelected. Car1
 * always plays. Every other listed car plays only if the unlocked-car flag at position
 * iSelectedCar - 1 is "1", and otherwise opens the shop. That check reads the currently selected
 * car, not the model that was hit, so the result depends on iSelectedCar having been set to the
 * car on display.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour
{
    public Camera _camera;

    void Update()
    {
        // Only the frame in which the primary button goes down counts, so holding the button or
        // finger does not repeat the selection.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray =_camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            // The ray has no distance or layer limit, so it takes the nearest collider of any
            // kind; a hit on an object whose name has no matching case does nothing.
            if (Physics.Raycast(ray, out hit))
            {
                Debug.Log("SelectedObj:" + hit.transform.name);
                carSelected(hit.transform.name);
                return;
            }
        }
    }

    void carSelected(string carName)
    {
        // The object names must match exactly, so renaming a car model in the scene silently
        // disables its case.
        switch(carName)
        {
            // The first car never checks the unlock flags; its flag is "1" in the default string
            // anyway.
            case "Car1_Chained":
                MenuHandler.Instance.OnButtonClick("Play");
                break;
            case "Car2_Chained3":
                // For example, with iSelectedCar 3 and flags "1010000000", Substring(2, 1) is "1",
                // so the car plays. iSelectedCar must be between 1 and the string length, or
                // Substring throws.
                if (StaticVariables.strUnlockedCars.Substring(StaticVariables.iSelectedCar - 1, 1) == "1")
                {
                    Debug.Log("2nd car Unlocked");
                    MenuHandler.Instance.OnButtonClick("Play");
                }
                else
                {
                    // A locked car sends the player to the shop instead of starting play.
                    MenuHandler.Instance.OnButtonClick("Shop");
                }
                break;
            case "Car3_Chained7":
                if (StaticVariables.strUnlockedCars.Substring(StaticVariables.iSelectedCar - 1, 1) == "1")
                {
                    Debug.Log("3nd car Unlocked");
                    MenuHandler.Instance.OnButtonClick("Play");
                }
                else
                {
                    MenuHandler.Instance.OnButtonClick("Shop");
                }
                break;

            case "Car4_Chained2":
                if (StaticVariables.strUnlockedCars.Substring(StaticVariables.iSelectedCar - 1, 1) == "1")
                {
                    Debug.Log("4th car Unlocked");
                    MenuHandler.Instance.OnButtonClick("Play");
                }
                else
                {
                    MenuHandler.Instance.OnButtonClick("Shop");
                }
                break;

            case "Car5_Chained4":
                if (StaticVariables.strUnlockedCars.Substring(StaticVariables.iSelectedCar - 1, 1) == "1")
                {
                    Debug.Log("2nd car Unlocked");
                    MenuHandler.Instance.OnButtonClick("Play");
                }
                else
                {
                    MenuHandler.Instance.OnButtonClick("Shop");
                }
                break;
            case "Car6_Chained10":
                if (StaticVariables.strUnlockedCars.Substring(StaticVariables.iSelectedCar - 1, 1) == "1")
                {
                    Debug.Log("2nd car Unlocked");
                    MenuHandler.Instance.OnButtonClick("Play");
                }
                else
                {
                    MenuHandler.Instance.OnButtonClick("Shop");
                }
                break;
            case "Car7_Chained6":
                if (StaticVariables.strUnlockedCars.Substring(StaticVariables.iSelectedCar - 1, 1) == "1")
                {
                    Debug.Log("2nd car Unlocked");
                    MenuHandler.Instance.OnButtonClick("Play");
                }
                else
                {
                    MenuHandler.Instance.OnButtonClick("Shop");
                }
                break;
            case "Car8_Chained5":
                if (StaticVariables.strUnlockedCars.Substring(StaticVariables.iSelectedCar - 1, 1) == "1")
                {
                    Debug.Log("2nd car Unlocked");
                    MenuHandler.Instance.OnButtonClick("Play");
                }
                else
                {
                    MenuHandler.Instance.OnButtonClick("Shop");
                }
                break;
            case "Car9_Chained8":
                if (StaticVariables.strUnlockedCars.Substring(StaticVariables.iSelectedCar - 1, 1) == "1")
                {
                    Debug.Log("2nd car Unlocked");
                    MenuHandler.Instance.OnButtonClick("Play");
                }
                else
                {
                    MenuHandler.Instance.OnButtonClick("Shop");
                }
                break;
            case "Car10_Chained9":
                if (StaticVariables.strUnlockedCars.Substring(StaticVariables.iSelectedCar - 1, 1) == "1")
                {
                    Debug.Log("2nd car Unlocked");
                    MenuHandler.Instance.OnButtonClick("Play");
                }
                else
                {
                    MenuHandler.Instance.OnButtonClick("Shop");
                }
                break;

             }
       
    }
}
