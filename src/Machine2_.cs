/*
 * Runs robot station 2. It receives the car through EZMessageT, reparents it, slides it on local X
 * and Y, and swaps which copy of the car's parts is visible. ShowOrHideTime1 and 2 trade car child
 * 1 for the robot's own Bone008/Car_Prefab1 and back again. ShowOrHideTime4 and 3 do the same with
 * Car_Prefab1 (1) and children 1 and 2. End_M sends the car on at stage Link_3 and frees the
 * station.
 */
using DG.Tweening;
using Gameplay.Scripts.Logic;
using UnityEngine;

public class Machine2_ :MachineCallbackBase, IConversionVariable//机器人2工位
    {
        public void Machine2_Init_M()
        {
            EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegateCar>(
                Transformation_M<MachineType>(machineProperty.DetailMachineType), //通信内容
                GetTarget_M, //获取目标物体
                DelegeteType.SINGULAR
            );
            EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegateCar>(Transformation_M<TypeOfMessage>(TypeOfMessage.AppointMachine), GetAppointMachine_M, DelegeteType.SINGULAR);
        }

        public void GetTarget_M(GameObject go)
        {
            car = go;
        }


        public void GetAppointMachine_M(GameObject go)
        {
            appointMachine = go;
        }

        public void CarMoveX_M(float pos)
        {
            car.transform.DOLocalMoveX(pos, 0.3f);
        }

        public void CarMoveX_tmp(float pos)
        {
            // A duration of 0.00001 s makes the jump look instant, but it still goes through
            // DOTween rather than setting the position directly.
            car.transform.DOLocalMoveX(pos, 0.00001f);
        }
        public void CarMoveY_M(float pos)
        {
            car.transform.DOLocalMoveY(pos, 0.8f);
        }

        public void SetParents_M(GameObject parent)//设置父对象
        {
            // SetParent keeps world position by default, so later local moves are measured in the
            // new parent's space.
            car.transform.SetParent(parent.transform);
        }

        public void ShowOrHideTime1()
        {
            car.transform.GetChild(1).gameObject.SetActive(false);
            // transform.Find returns null when the path is missing, so this line needs that child
            // to exist under this robot.
            transform.Find("Bone008/Car_Prefab1").gameObject.SetActive(true);
        }

        public void ShowOrHideTime2()
        {
            transform.Find("G").gameObject.SetActive(false);
            transform.Find("Bone008/Car_Prefab1").gameObject.SetActive(false);
            car.transform.GetChild(1).gameObject.SetActive(true);
            car.transform.GetChild(2).gameObject.SetActive(true);
        }

        public void ShowOrHideTime4()
        {
            transform.Find("Bone008/Car_Prefab1 (1)").gameObject.SetActive(true);
            car.transform.GetChild(1).gameObject.SetActive(false);
            car.transform.GetChild(2).gameObject.SetActive(false);
        }

        public void ShowOrHideTime3()
        {
            transform.Find("Bone008/Car_Prefab1 (1)").gameObject.SetActive(false);
            car.transform.GetChild(1).gameObject.SetActive(true);
            car.transform.GetChild(2).gameObject.SetActive(true);
        }

        public void End_M()
        {
            car.GetComponent<CarMove>().isRun = "运动";
            car.GetComponent<CarMove>().progressSpeedInSall = ProgressSpeedInSall.Link_3;
            machineBase.MachineIsOccupied="未占用";

        }

        public void SetMachineState_M()
        {
        }
    }
