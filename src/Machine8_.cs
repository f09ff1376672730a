/*
 * Runs robot station 8, which changes no parts of its own. Once EZMessageT delivers the car, the
 * station reparents it and tweens it on local X over 0.5 s and local Y over 0.8 s. End_M then sets
 * the car moving again at stage Link_9 and frees the station.
 */
using DG.Tweening;
using Gameplay.Scripts.Logic;
using UnityEngine;

public class Machine8_:MachineCallbackBase, IConversionVariable//机器人8工位
    {
        public void Machine8_Init_M()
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
            // World position is kept on reparenting, so the following local tweens use the new
            // parent's space.
            car.transform.SetParent(parent.transform);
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
            car.GetComponent<CarMove>().progressSpeedInSall = ProgressSpeedInSall.Link_9;
            car.GetComponent<CarMove>().isRun = "运动";
            // Delayed by 0.5 s via Invoke, but the free flag is set without waiting.
            Invoke("SetMachineState_M", 0.5f);
            machineBase.MachineIsOccupied="未占用";
        }

        public void SetMachineState_M()
        {
        }
    }
