/*
 * Runs robot station 6 on the car stored from EZMessageT. ShowOrHidetmp shows G_01, and
 * ShowOrHidetmp2 swaps it for the robot's Bone058. ShowOrHide_M hides Bone058 and reveals car
 * children 5 and 8 with a white base colour and (0.5, 0.5, 0.5, 0.5) emission. Moves are local
 * tweens, so they depend on the parent set by SetParents_M. End_M sends the car on at stage
 * Link_7.
 */
using DG.Tweening;
using Gameplay.Scripts.Logic;
using UnityEngine;

public class Machine6_:MachineCallbackBase, IConversionVariable//机器人6工位
    {
        public void Machine6_Init_M()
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

        public void SetParents_M(GameObject parent)//设置父对象
        {
            car.transform.SetParent(parent.transform);
        }

        public void ShowOrHide_M()
        {
            // Each .material access works on this renderer's own instance, so only this car's
            // parts turn white.
            car.transform.GetChild(5).GetComponent<MeshRenderer>().material.color = Color.white;
            car.transform.GetChild(5).GetComponent<MeshRenderer>().material
                .SetColor("_EmissionColor", Color.white * 0.5f);
            car.transform.GetChild(8).GetComponent<MeshRenderer>().material.color = Color.white;
            car.transform.GetChild(8).GetComponent<MeshRenderer>().material
                .SetColor("_EmissionColor", Color.white * 0.5f);
            transform.Find("Bone058").gameObject.SetActive(false);
            // The tint is applied before activation, so the parts appear already white.
            car.transform.GetChild(5).gameObject.SetActive(true);
            car.transform.GetChild(8).gameObject.SetActive(true);
        }

        public void ShowOrHidetmp()
        {
            transform.Find("G_01").gameObject.SetActive(true);
        }

        public void ShowOrHidetmp2()
        {
            transform.Find("G_01").gameObject.SetActive(false);
            transform.Find("Bone058").gameObject.SetActive(true);
        }
        
        public void CarMoveX_M(float pos)
        {
            car.transform.DOLocalMoveX(pos, 0.5f);
        }
        public void CarMoveY_M(float pos)
        {
            car.transform.DOLocalMoveY(pos, 0.8f);
        }

        public void End_M()
        {
            car.GetComponent<CarMove>().progressSpeedInSall = ProgressSpeedInSall.Link_7;
            car.GetComponent<CarMove>().isRun = "运动";
            // SetMachineState_M runs by name 0.5 s later, but the station is released now.
            Invoke("SetMachineState_M", 0.5f);
            machineBase.MachineIsOccupied="未占用";
        }

        public void SetMachineState_M()
        {
        }
    }
