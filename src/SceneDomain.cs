/*
 * Serializable holder of a scene number that starts at 1.
 */
using System;

[Serializable]
public class SceneDomain {
    public int sceneNum;

    public SceneDomain() {
        sceneNum = 1;
    }

}
