/*
 * Turns a message or machine enum value of the first map into its message key.
 */
public interface IConversionVariable
{
    string Transformation_M<T1>(T1 t1);
}
