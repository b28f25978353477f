/*
 * Base type carrying an error message, empty by default; UserInfo extends it.
 */
using System;

public class ErrorMsg
{
    public String errMsg = string.Empty;
}
