/*
 * Runs robot station 7, which paints the car in one random colour. ChangeParticleColor picks the
 * colour into tmpColor, then tints and plays the penqi particle systems under Bone088 and Bone089.
 * One second later Invoke runs ChangeColor, which puts that colour on car children 3, 5 and 8 with
 * a darker emission. RenderPart instead gives child 3 a random material from randomMaterial. End_M
 * sends the car on at stage Link_8.
 */
using DG.Tweening;
using Gameplay.Scripts.Logic;
using UnityEngine;

public class Machine7_:MachineCallbackBase, IConversionVariable//机器人7工位
    {
        /// <summary>
        /// RenderPart indexes this list with integer Random.Range(0, RenderMaterialCount), which
        /// never returns the upper bound. RenderMaterialCount must therefore be at least 1 and no
        /// more than the list length.
        /// </summary>
        RandomMaterial randomMaterial;//获取随机材质球
        
        // 汽车零件渲染器
        MeshRenderer meshRenderer_Part3;
        MeshRenderer meshRenderer_part5;
        MeshRenderer meshRenderer_part8;

        // 触发粒子效果
        ParticleSystem particleSystem_effect1;
        ParticleSystem particleSystem_effect2;
        // 粒子特效位置
        Transform particleSystem_root;
        Transform particleSystem_root2;

        // 随机颜色
        Color tmpColor;

        // 给生成的汽车零件渲染随机材质
        public void RenderPart()
        {
            // 获取该渲染器
            meshRenderer_Part3 = car.transform.GetChild(3).GetComponent<MeshRenderer>();
            // 赋予材质球
            meshRenderer_Part3.material = randomMaterial.RenderMaterialList[Random.Range(0, randomMaterial.RenderMaterialCount)];
        }

        //让粒子的颜色随机化
        [System.Obsolete]
        public void ChangeParticleColor()
        {
            particleSystem_root = transform.Find("Bone088/penqi");
            particleSystem_root2 = transform.Find("Bone089/penqi");
            particleSystem_effect1 = particleSystem_root.GetComponent<ParticleSystem>();
            particleSystem_effect2 = particleSystem_root2.GetComponent<ParticleSystem>();
            // The same colour goes to both particle systems and is kept in tmpColor for
            // ChangeColor.
            tmpColor =RandomColor();
            particleSystem_effect1.startColor = tmpColor;
            particleSystem_effect2.startColor = tmpColor;
            particleSystem_effect1.Play();
            particleSystem_effect2.Play();
            // ChangeColor reads car when it fires a second later, so a car delivered in between is
            // the one that gets painted.
            Invoke("ChangeColor",1f);
        }
        public void ChangeColor()
        {
            meshRenderer_Part3 = car.transform.GetChild(3).GetComponent<MeshRenderer>();
            meshRenderer_part5 = car.transform.GetChild(5).GetComponent<MeshRenderer>();
            meshRenderer_part8 = car.transform.GetChild(8).GetComponent<MeshRenderer>();

            meshRenderer_Part3.material.color = tmpColor;
            meshRenderer_part5.material.color = tmpColor;
            meshRenderer_part8.material.color = tmpColor;
            // Emission is 60% of the base colour, for example (0.5, 0.8, 0.2) becomes (0.3, 0.48,
            // 0.12). tmpColor itself is overwritten, so a second call without a new
            // ChangeParticleColor darkens it again.
            tmpColor=new Color(tmpColor.r*0.6f,tmpColor.g*0.6f,tmpColor.b*0.6f);

            meshRenderer_Part3.material.SetColor("_EmissionColor", tmpColor);
            meshRenderer_part5.material.SetColor("_EmissionColor", tmpColor);
            meshRenderer_part8.material.SetColor("_EmissionColor", tmpColor);
        }
        public Color RandomColor()
        {
            // The float Random.Range includes both ends, so each channel lies in 0 to 1. Alpha
            // stays at 1.
            float randomR = Random.Range(0f, 1f);
            float randomG = Random.Range(0f, 1f);
            float randomB = Random.Range(0f, 1f);
            return new Color(randomR,randomG, randomB);
        }

        #region 机器人的改变
        public void Machine7_Init_M()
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
        public void ShuaQi()
        {
          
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
            car.GetComponent<CarMove>().progressSpeedInSall = ProgressSpeedInSall.Link_8;
            car.GetComponent<CarMove>().isRun = "运动";
            // SetMachineState_M runs 0.5 s later, while the station is freed immediately.
            Invoke("SetMachineState_M", 0.5f);
            machineBase.MachineIsOccupied="未占用";
        }
        #endregion
        public void SetMachineState_M()
        {
        }
    }
