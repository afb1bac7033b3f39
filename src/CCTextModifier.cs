/// <summary>
/// Subclasses implement Modify for a CCText; UpdateAllCCText searches Unity's found CCText objects
/// and calls UpdateText on each whose Modifier is this instance.
/// </summary>
public abstract class CCTextModifier : UnityEngine.ScriptableObject {
  public abstract void Modify(CCText text);

  protected CCTextModifier() { }

  public void UpdateAllCCText() {
    foreach (CCText t in UnityEngine.Object.FindObjectsOfType(typeof(CCText))) {
      if (t.Modifier == this) {
        t.UpdateText();
      }
    }
  }
}
