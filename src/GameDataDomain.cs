/*
 * Holds one scene's saved game state and builds its starting values. The constructor fills each
 * part so a fresh object is usable without loading: currency, music, one upgrade entry, one room
 * in each room table, two entrances and nine build slots. PopyData then lays a loaded copy over
 * those values. Plain numbers are always taken from it, while each collection or sub-object is
 * taken only when the loaded one is not null, so parts absent from the loaded data keep the
 * constructor's values. RecordManager keeps one of these per scene number inside SaveSceneDomain.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class GameDataDomain {
    public int sceneNum = 1;
    public CurrencyDomain currency;

    public MusicDomain music;

    public ParkLotUIDomain parkLot;

    public Dictionary<int, RestUIDomain> restRoomDict;

    public Dictionary<int, RestUIDomain> gymRoomDict;

    public Dictionary<int, GYSUIDomain> gysRoomDict;

    public Dictionary<int, ItemUpgradeUIDomain> upgradeDict;
    public Dictionary<int, ItemShopDomain> shopDict;

    public List<ItemRukouDomain> rukouList;

    public Dictionary<int, ItemBuildUIDomain> buildDict;

    public List<int> taskDoneList;
    /// <summary>
    /// The constructor never sets this, so it stays null unless PopyData copies in a non-null one.
    /// </summary>
    public Dictionary<string, int> buildUpgradeDLxlDict;
    /// <summary>
    /// Timestamp from GlobalData.GetTimeStamp taken on pause or quit. RecordManager subtracts it
    /// from the current stamp to get time away, and zero means no stamp has been recorded.
    /// </summary>
    public long offLineSecond;
    public GuidDomain guidDomain;
    public Dictionary<RecruitItemTypeEnum, RecruitDomain> recruitDict;
    public int taskCreateStartID = -1;

    public List<int> taskIDDoneNoGet;

    public int allHaveTimeAD;

    public GameDataDomain() {

        sceneNum = 1;
        this.taskCreateStartID = -1;

        currency = new CurrencyDomain();

        music = new MusicDomain();

        this.allHaveTimeAD = 0;
        // New data starts with task id 1 already in this list.
        this.taskIDDoneNoGet = new List<int>();
        this.taskIDDoneNoGet.Add(1);
        this.buildDict = new Dictionary<int, ItemBuildUIDomain>();

        parkLot = new ParkLotUIDomain();

        this.guidDomain = new GuidDomain();

        taskDoneList = new List<int>();
        upgradeDict = new Dictionary<int, ItemUpgradeUIDomain>();

        ItemUpgradeUIDomain item = new ItemUpgradeUIDomain();
        item.nameDL = "底盘";
        item.idXL = 1;
        item.idDL = 1;
        // The key is Count + 1, which is 1 on the empty dictionary, so the default upgrade entry
        // sits under key 1.
        this.upgradeDict.Add(this.upgradeDict.Count + 1, item);


        gymRoomDict = new Dictionary<int, RestUIDomain>();
        // gymRoomDict and restRoomDict each get a room under key 1. room is reassigned to a new
        // object below, so the two tables don't share one instance.
        RestUIDomain room = new RestUIDomain();
        room.idk = 1;
        this.gymRoomDict.Add(1, room);


        restRoomDict = new Dictionary<int, RestUIDomain>();
        room = new RestUIDomain();
        room.idk = 1;
        this.restRoomDict.Add(1, room);

        this.gysRoomDict = new Dictionary<int, GYSUIDomain>();
        GYSUIDomain gysRoom = new GYSUIDomain();
        this.gysRoomDict.Add(1, gysRoom);

        // InitRuKou replaces rukouList outright. InitBuild needs buildDict, which is created above
        // it.
        InitRuKou();

        shopDict = new Dictionary<int, ItemShopDomain>();

        recruitDict = new Dictionary<RecruitItemTypeEnum, RecruitDomain>();

        InitBuild();

    }
    /// <summary>
    /// Creates build slots with ids 1 to 9. Slot 1 starts built and not clickable, slot 2 starts
    /// clickable but unbuilt, and slots 3 to 9 keep both flags false. Ids already present are
    /// skipped, so a second call adds nothing.
    /// </summary>
    private void InitBuild() {
        for(int i=0;i<9;i++) {
            ItemBuildUIDomain item = new ItemBuildUIDomain();
            item.idK = (i+1);

            if(item.idK == 1) {
                item.isCanClick = false;
                item.isBuildDone = true;
            }
            if (item.idK == 2) {
                item.isCanClick = true;
            }


            if (!this.buildDict.ContainsKey(item.idK)) {
                this.buildDict.Add(item.idK, item);
            }
        }
    }
    /// <summary>
    /// Two entrances are created. Entrance 1 shows only the upgrade button, and entrance 2 shows
    /// both the buy and upgrade buttons. Level and time come from ItemRukouDomain's field defaults.
    /// </summary>
    private void InitRuKou() {
        rukouList = new List<ItemRukouDomain>();
        ItemRukouDomain firstEntrance = new ItemRukouDomain();
        firstEntrance.isSHowBtnBuy = false;
        firstEntrance.isSHowBtnUpgrade = true;
        firstEntrance.idK = 1;


        ItemRukouDomain secondEntrance = new ItemRukouDomain();
        secondEntrance.isSHowBtnBuy = true;
        secondEntrance.isSHowBtnUpgrade = true;
        secondEntrance.idK = 2;
        this.rukouList.Add(firstEntrance);
        this.rukouList.Add(secondEntrance);       
    }



    /// <summary>
    /// Lays a loaded object over this one. Fields are assigned by reference, so afterwards both
    /// objects share the same collections and sub-objects, and a change made through either is seen
    /// by the other.
    /// </summary>
    public void PopyData(GameDataDomain domain) {
        // These four numbers are copied without any check, so a zero in the source replaces this
        // object's value.
        sceneNum = domain.sceneNum;
        this.offLineSecond = domain.offLineSecond;
        this.taskCreateStartID = domain.taskCreateStartID;

        this.allHaveTimeAD = domain.allHaveTimeAD;

        // When the source list is null, the source gets a new empty list and this object keeps the
        // list it already had.
        if (domain.taskIDDoneNoGet == null) {
            domain.taskIDDoneNoGet = new List<int>();
        }
        else {
            this.taskIDDoneNoGet = domain.taskIDDoneNoGet;
        }



        // Each field copy sits in its own try block, so an exception on one field logs a message
        // and the remaining fields are still copied.
        try {
            if (domain.shopDict != null) {
                this.shopDict = domain.shopDict;
            }

        } catch (Exception) {
            Debug.Log("error---- gamadatamanager-domain.shopDict==null");
        }
        try {
            if (domain.recruitDict != null) {
                this.recruitDict = domain.recruitDict;
            }

        } catch (Exception) {
            Debug.Log("error---- gamadatamanager-domain.recruitDict==null");
        }

        try {
            if (domain.buildUpgradeDLxlDict != null) {
                this.buildUpgradeDLxlDict = domain.buildUpgradeDLxlDict;
            }

        } catch (Exception) {
            Debug.Log("error---- gamadatamanager-domain.buildUpgradeDLxlDict==null");
        }
        try {
            if (domain.guidDomain != null) {
                this.guidDomain = domain.guidDomain;
            }

        } catch (Exception) {
            Debug.Log("error---- gamadatamanager-domain.guidDomain==null");
        }

        try {
            if (domain.upgradeDict != null) {
                this.upgradeDict = domain.upgradeDict;
            }

        } catch (Exception) {
            Debug.Log("error---- gamadatamanager-domain.upgradeDict==null");
        }
        try {
            if (domain.taskDoneList != null) {
                this.taskDoneList = domain.taskDoneList;
            }

        } catch (Exception) {
            Debug.Log("error---- gamadatamanager-domain.taskDoneList==null");
        }


        try {
            // The loaded dictionary replaces the nine default slots as a whole, and InitBuild is
            // not run again on it.
            if (domain.buildDict != null) {
                this.buildDict = domain.buildDict;
            }

        } catch (Exception) {
            Debug.Log("error---- gamadatamanager-domain.buildDict==null");
        }
        try {
            if (domain.gysRoomDict != null) {
                this.gysRoomDict = domain.gysRoomDict;
            }

        } catch (Exception) {
            Debug.Log("error---- gamadatamanager-domain.gysRoomDict==null");
        }
        try {
            if (domain.rukouList != null) {
                this.rukouList = domain.rukouList;
            }

        } catch (Exception) {
            Debug.Log("error---- gamadatamanager-domain.rukouList==null");
        }
        try {
            if (domain.restRoomDict != null) {
                this.restRoomDict = domain.restRoomDict;
            }

        } catch (Exception) {
            Debug.Log("error---- gamadatamanager-domain.restRoom==null");
        }
        try {
            if (domain.gymRoomDict != null) {
                this.gymRoomDict = domain.gymRoomDict;
            }

        } catch (Exception) {
            Debug.Log("error---- gamadatamanager-domain.gymRoomDict==null");
        }


        try {
            if (domain.currency != null) {
                this.currency = domain.currency;
            }

        } catch (Exception) {
            Debug.Log("error---- gamadatamanager-domain.currency==null");
        }

        try {
            if (domain.music != null) {
                this.music = domain.music;
            }

        } catch (Exception) {
            Debug.Log("error----gamadatamanager-domain.music==null");
        }

        try {
            if (domain.parkLot != null) {
                this.parkLot = domain.parkLot;
            }

        } catch (Exception) {
            Debug.Log("error----gamadatamanager-domain.parkLot==null");
        }
    }
}
