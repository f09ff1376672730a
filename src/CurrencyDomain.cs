/*
 * Serializable wallet: money is kept as a string starting at "300", and diamonds start at 100.
 */
using System;

[Serializable]
public class CurrencyDomain {
    public string money;

    public int diamond;

    public CurrencyDomain() {
        money = "300";
        diamond = 100;
    }
}
