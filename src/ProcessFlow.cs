/*
 * Stage a garment has reached on the second map's line.
 */
public enum ProcessFlow
{
    Flow_1,
    Flow_2,
    Flow_3,
    Flow_4,
    Flow_5,
    Flow_6,
    Flow_7,
    Flow_8,
    Flow_9,
    Max,
}
