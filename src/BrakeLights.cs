/// <summary>
/// Shows two brake-light objects while the car's brake key is held. Every physics step turns both
/// off, then turns them back on if brakeKey is set and intensityValue stays below startValue plus
/// one.
/// </summary>
public class BrakeLights : UnityEngine.MonoBehaviour {
    public UnityEngine.Transform light1;
    public UnityEngine.Transform light2;
    [UnityEngine.HideInInspector]
    public CarController carController;
    private float startValue;
    private float intensityValue;
    private void FixedUpdate() {
        light1.gameObject.SetActive(false);
        light2.gameObject.SetActive(false);
        if (carController.brakeKey && intensityValue < startValue + 1f) {
            light1.gameObject.SetActive(true);
            light2.gameObject.SetActive(true);
        }
    }
}
