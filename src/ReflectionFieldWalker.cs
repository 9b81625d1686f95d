/*
 * Lazily yields the values of public instance fields declared directly on ReflectionFieldWalker,
 * casting each to FieldValue, so a field holding another type throws when reached.
 */
using System.Collections.Generic;

internal sealed class ReflectionFieldWalker
{
    private IEnumerable<FieldValue> GetFieldValues()
    {
        foreach (System.Reflection.FieldInfo fieldInfo in typeof(ReflectionFieldWalker).GetFields(System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
        {
            FieldValue front = (FieldValue)fieldInfo.GetValue(this);
            yield return front;
        }
    }
}
