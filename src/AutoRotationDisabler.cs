using UnityEngine;

public class AutoRotationDisabler : MonoBehaviour
{
    public ScreenOrientation DemandedOrientation;

    // Use this for initialization
    void Start()
    {
        DisableAutoRotation();
    }
    
    //Method to call if target platforms support only portrait shooter game, but it sometimes gets active
    public void DisableAutoRotation()
    {
        // Portrait autorotation is cleared before forcing the orientation. If DemandedOrientation
        // is AutoRotation, only the landscape flags then apply.
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        Screen.orientation = DemandedOrientation;
    }
}
