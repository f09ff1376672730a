/*
 * Runs robot station 1 on the car handed over by EZMessageT. Machine1_Init_M subscribes handlers
 * that store the car and the appointed machine, and the move, paint and End_M methods then act on
 * that stored car. The station slides the car in world X, puts one material on all its direct
 * children, and swaps children 0 and 1 for checking. End_M sets the car moving at stage Link_2,
 * adds one to the part count and frees the station.
 */
using DG.Tweening;
using MelroNia;
using Gameplay.Scripts.Logic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 机器人1工位
/// </summary>
public class Machine1_:MachineCallbackBase, IConversionVariable
    {
        
        public void Machine1_Init_M()
        {
            EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegateCar>(
                Transformation_M<TypeOfMessage>(TypeOfMessage.AppointMachine), GetAppointMachine_M, DelegeteType.SINGULAR);
            EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegateCar>(
                Transformation_M<MachineType>(machineProperty.DetailMachineType), //通信内容
                GetTarget_M, //获取目标物体
                DelegeteType.SINGULAR
            );
        }

        public void GetTarget_M(GameObject go)
        {
            car = go;
        }


        public void GetAppointMachine_M(GameObject go)
        {
            appointMachine = go;
        }

        public void CarMove_M(float pos)
        {
            // Moves on world X over 0.7 s. The tween starts and the method returns at once, so
            // callers do not wait for the car to arrive.
            car.transform.DOMoveX(pos, 0.7f);
        }

        //点击刷漆工位，给汽车喷漆
        public void ShuaQi_M(Material mat_)
        {
            // Only direct children are painted, and each one must carry a MeshRenderer. With zero
            // children nothing changes.
            int childCount = car.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                //动态的给需要刷漆的零件添加喷漆
                car.transform.GetChild(i).GetComponent<MeshRenderer>().material = mat_;
            }
            
        }

        //验证时，1工位的部分刷漆部件直接显示
        public void ShowOtherParts_M()
        {
            //隐藏刷漆前的部件
            ShowOrHide_M(car.transform.GetChild(0), false);
            //显示刷漆后的部件
            ShowOrHide_M(car.transform.GetChild(1), true);
        }

        public void ShowOrHide_M(Transform part, bool isTrue)
        {
            // This guards only a null argument. ShowOtherParts_M still needs at least two
            // children, because GetChild throws on an index out of range.
            if (part !=null ) {
                part. gameObject.SetActive(isTrue);
            }
        }

        public void End_M()
        {
            car.GetComponent<CarMove>().isRun = "运动";
            car.GetComponent<CarMove>().progressSpeedInSall = ProgressSpeedInSall.Link_2;
            // Station 1 is the only one that adds to this shared part count when it finishes.
            EZSingletonMono<CarPartController>.Instance.AddPartCount();
            machineBase.MachineIsOccupied="未占用";
        }

        public void SetMachineState_M()
        {
        }

    }
