/// <summary>
/// Spins this object about z at 375 degrees per second while its renderer is visible.
/// </summary>
public class StarRotationScript : UnityEngine.MonoBehaviour {
    private void Update() {
        if (transform.renderer != null && transform.renderer.isVisible) {
            transform.Rotate(new UnityEngine.Vector3(0f, 0f, 375f * UnityEngine.Time.deltaTime));
        }
    }
}
