/// <summary>
/// Serializable room record used for both rest and gym rooms. It starts with id 1, level 1, three
/// lines, time 10 and zero shouHJNum.
/// </summary>
[System.Serializable]
public class RestUIDomain {
    public int idk;
    public int shouHJNum;
    public int lineNum;
    public float time;
    public int lv;
    public RestUIDomain() {
        this.idk = 1;
        this.shouHJNum = 0;
        this.lineNum = 3;
        this.time = 10.0f;
        this.lv = 1;
    }
}
