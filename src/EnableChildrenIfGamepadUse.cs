/*
 * Each frame, shows or hides the listed objects depending on whether InputController.useGamepad is
 * set; with enable false the result inverts. In sprite-renderer mode it toggles only each object's
 * SpriteRenderer, cached once in Start.
 */
using UnityEngine;

public class EnableChildrenIfGamepadUse : MonoBehaviour {
    [SerializeField] GameObject[] enableObjects;
    [SerializeField] bool spriteRendererOnly;
    SpriteRenderer[] spriteRenderers;
    [SerializeField] bool enable = true;

    void Start() {
        if (spriteRendererOnly) {
            // The cache is filled before the first check because CheckAndDisable indexes it in
            // step with enableObjects.
            spriteRenderers = new SpriteRenderer[enableObjects.Length];
            for (int i = 0; i < enableObjects.Length; i++)
                spriteRenderers[i] = enableObjects[i].GetComponent<SpriteRenderer>();
        }
        CheckAndDisable();
    }

    void Update() {
        // Rechecked every frame, so a change of input device shows on the next frame.
        CheckAndDisable();
    }

    void CheckAndDisable() {
        if (InputController.useGamepad) {
            for (int i = 0; i < enableObjects.Length; i++) {
                if (!spriteRendererOnly) {
                    enableObjects[i].SetActive(enable);
                } else {
                    spriteRenderers[i].enabled = enable;
                }
            }
        } else {
            for (int i = 0; i < enableObjects.Length; i++) {
                if (!spriteRendererOnly) {
                    enableObjects[i].SetActive(!enable);
                } else {
                    spriteRenderers[i].enabled = !enable;
                }
            }
        }
    }
}
