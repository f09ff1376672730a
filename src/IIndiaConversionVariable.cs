/*
 * Turns a message or machine enum value of the second map into its message key.
 */
public interface IIndiaConversionVariable
{
    string Transformation<T1>(T1 t1);
}
