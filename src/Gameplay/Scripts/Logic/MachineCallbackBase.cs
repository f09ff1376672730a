/*
 * Each frame, this component reads its machine's type and sends a FindTriggerPoint message to the
 * first later stage, from machine2 up to machine9, that LevelDataManager reports as not fully
 * occupied. The message name comes from Transformation, which turns the enum value into its name.
 * Awake has to cache MachineProperties before Update can read its machineType.
 */
using MelroNia;
using UnityEngine;

namespace Gameplay.Scripts.Logic
{
    public class MachineCallbackBase : MonoBehaviour
    {
        public GameObject car;
        public GameObject appointMachine;
        public MachineBase machineBase;
        public MachineProperties machineProperty;

        private void Awake()
        {
            // Awake runs before the first Update, so machineProperty is set by then, provided a
            // MachineProperties component sits on the same GameObject.
            machineProperty = GetComponent<MachineProperties>();
        }

        private void Update()
        {
            // This runs every frame, so a message is sent again on each frame while a free later
            // stage exists.
            FindTriggerPointWhenEnd(machineProperty.machineType);
        }

        public void FindTriggerPointWhenEnd(MachineType machineType)
        {
            // The checks depend on the MachineType enum order, and the first stage that passes
            // wins. For example, a Machine3 fails the machine2 and machine3 tests and sends to
            // machine4, or to machine5 if machine4 is full. Machine9 and any later type never send
            // anything.
            if (machineType < MachineType.Machine2 && !LevelDataManager.Instance.IsAllOccupied("machine2"))
            {
                EZMessageT.Instance.SendMessage(Transformation(TypeOfMessage.FindTriggerPoint), "machine2");
                return;
            }
            else if (machineType < MachineType.Machine3 && !LevelDataManager.Instance.IsAllOccupied("machine3"))
            {
                EZMessageT.Instance.SendMessage(Transformation(TypeOfMessage.FindTriggerPoint), "machine3");
                return;
            }
            else if (machineType < MachineType.Machine4 && !LevelDataManager.Instance.IsAllOccupied("machine4"))
            {
                EZMessageT.Instance.SendMessage(Transformation(TypeOfMessage.FindTriggerPoint), "machine4");
                return;
            }
            else if (machineType < MachineType.Machine5 && !LevelDataManager.Instance.IsAllOccupied("machine5"))
            {
                EZMessageT.Instance.SendMessage(Transformation(TypeOfMessage.FindTriggerPoint), "machine5");
                return;
            }
            else if (machineType < MachineType.Machine6 && !LevelDataManager.Instance.IsAllOccupied("machine6"))
            {
                EZMessageT.Instance.SendMessage(Transformation(TypeOfMessage.FindTriggerPoint), "machine6");
                return;
            }
            else if (machineType < MachineType.Machine7 && !LevelDataManager.Instance.IsAllOccupied("machine7"))
            {
                EZMessageT.Instance.SendMessage(Transformation(TypeOfMessage.FindTriggerPoint), "machine7");
                return;
            }
            else if (machineType < MachineType.Machine8 && !LevelDataManager.Instance.IsAllOccupied("machine8"))
            {
                EZMessageT.Instance.SendMessage(Transformation(TypeOfMessage.FindTriggerPoint), "machine8");
                return;
            }
            else if (machineType < MachineType.Machine9 && !LevelDataManager.Instance.IsAllOccupied("machine9"))
            {
                EZMessageT.Instance.SendMessage(Transformation(TypeOfMessage.FindTriggerPoint), "machine9");
                return;
            }
        }
        
        public void SearchNextTriggerPoint()
        {
        }

        /// <summary>
        /// Returns the enum's name through ToString for a TypeOfMessage or MachineType argument,
        /// and an empty string for any other type.
        /// </summary>
        public string Transformation<T1>(T1 t1)
        {
            string result = "";
            if (t1 is TypeOfMessage)
            {
                result = t1.ToString();
            }
            else if (t1 is MachineType)
            {
                result = t1.ToString();
            }

            return result;
        }

        public string Transformation_M<T1>(T1 t1) => Transformation(t1);
    }

}
