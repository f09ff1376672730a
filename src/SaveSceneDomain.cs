/*
 * Serializable save root that maps scene numbers to their GameDataDomain, with the current scene
 * number starting at 1.
 */
using System.Collections.Generic;
[System.Serializable]
public class SaveSceneDomain {
    public int sceneNum = 1;
    public Dictionary<int, GameDataDomain> sceneDomainDict;

    public SaveSceneDomain() {
        sceneNum = 1;
        sceneDomainDict = new Dictionary<int, GameDataDomain>();

    }
}
