/*
 * Marks the machine components of the first map's production line.
 */
public interface IMachine
{
}
