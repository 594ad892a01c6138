/// <summary>
/// Abstract MonoBehaviour base whose subclasses must implement a parameterless tick.
/// </summary>
public abstract class Tickable : UnityEngine.MonoBehaviour {
	abstract public void tick ();
}
