/// <summary>
/// Tracks Space as brakeKey each frame; on Awake it registers with its object's BrakeLights.
/// </summary>
public class CarController : UnityEngine.MonoBehaviour {
    public bool brakeKey;
    private void Awake() {
        GetComponent<BrakeLights>().carController = this;
    }
    private void Update() {
        brakeKey = UnityEngine.Input.GetKey(UnityEngine.KeyCode.Space);
    }
}
