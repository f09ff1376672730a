/*
 * Stage a car has reached on the line. The value is the number of stages done
 * (RuleManager.SaleMyCar sells a car for the stages before it).
 */
public enum ProgressSpeedInSall
{
    Link_1,
    Link_2,
    Link_3,
    Link_4,
    Link_5,
    Link_6,
    Link_7,
    Link_8,
    Link_9,
    Max,
}
