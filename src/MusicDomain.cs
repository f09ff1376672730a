/*
 * Serializable audio switches; music and sound effects both start on, and RecordManager reads
 * musicOn at startup.
 */
using System;
[Serializable]
public class MusicDomain {
    public bool musicOn;

    public bool fxOn;
    public MusicDomain() {
        musicOn = true;
        fxOn = true;
    }

}
