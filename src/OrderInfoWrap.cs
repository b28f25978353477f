/*
 * Registers OrderInfo with tolua: a zero-argument New constructor, a __tostring hook and ten
 * properties, each with a getter and setter pair. Every accessor takes the OrderInfo at stack slot
 * 1, casts it, and reads or writes one member. String members use lua_pushstring and CheckString,
 * price and amount move as doubles, and count is pushed as an integer and truncated from a double
 * when set. Getters return 1 for their pushed value and setters return 0. Any exception becomes a
 * Lua error, whose message says a nil value was indexed when slot 1 held nothing.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for OrderInfo, the order that Lua puts in a CPayInfoParam before it dispatches
/// SDKPay: OrderInfo.New(), then every field read and written by name (price and amount as numbers,
/// count as an integer, the rest as strings).
/// </summary>
public class OrderInfoWrap {
    public static void Register(LuaState L) {
        // Every RegVar between BeginClass and EndClass becomes a Lua-side property of OrderInfo,
        // so a member added to OrderInfo stays invisible to Lua until a getter and setter are
        // written and registered here.
        L.BeginClass(typeof(OrderInfo), typeof(object), null);
        L.RegFunction("New", (LuaCSFunction)_CreateOrderInfo);
        L.RegFunction("__tostring", (LuaCSFunction)Lua_ToString);
        L.RegVar("goodsID", (LuaCSFunction)get_goodsID, (LuaCSFunction)set_goodsID);
        L.RegVar("goodsName", (LuaCSFunction)get_goodsName, (LuaCSFunction)set_goodsName);
        L.RegVar("goodsDesc", (LuaCSFunction)get_goodsDesc, (LuaCSFunction)set_goodsDesc);
        L.RegVar("extrasParams", (LuaCSFunction)get_extrasParams, (LuaCSFunction)set_extrasParams);
        L.RegVar("quantifier", (LuaCSFunction)get_quantifier, (LuaCSFunction)set_quantifier);
        L.RegVar("cpOrderID", (LuaCSFunction)get_cpOrderID, (LuaCSFunction)set_cpOrderID);
        L.RegVar("callbackUrl", (LuaCSFunction)get_callbackUrl, (LuaCSFunction)set_callbackUrl);
        L.RegVar("price", (LuaCSFunction)get_price, (LuaCSFunction)set_price);
        L.RegVar("amount", (LuaCSFunction)get_amount, (LuaCSFunction)set_amount);
        L.RegVar("count", (LuaCSFunction)get_count, (LuaCSFunction)set_count);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateOrderInfo(IntPtr L) {
        try {
            // lua_gettop gives the argument count: OrderInfo.New() has 0 and builds an object,
            // while OrderInfo:New() passes the class table as one argument and reaches the throw
            // below.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0) {
                OrderInfo obj = new OrderInfo();
                ToLua.PushObject(L, obj);
                return 1;
            }
            // Any argument count other than 0 raises a Lua error instead of returning an object.
            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: OrderInfo.New");
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_ToString(IntPtr L) {
        object obj = ToLua.ToObject(L, 1);

        if (obj != null) {
            LuaDLL.lua_pushstring(L, obj.ToString());
        }
        else {
            LuaDLL.lua_pushnil(L);
        }

        // Both branches push exactly one value, a string or nil, so the return is always 1.
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_goodsID(IntPtr L) {
        // obj is declared outside the try so the catch can tell a nil receiver from other
        // failures.
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            // A null obj casts to a null OrderInfo, and the property read below throws
            // NullReferenceException, which is caught and reported as indexing goodsID on nil. An
            // object of another type fails here with InvalidCastException and keeps that
            // exception's own message.
            OrderInfo o = (OrderInfo)obj;
            string ret = o.goodsID;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index goodsID on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_goodsName(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            string ret = o.goodsName;
            // Pushes the string property as it is; the getters for goodsDesc, extrasParams,
            // quantifier, cpOrderID and callbackUrl follow this same shape and differ only in the
            // member read and the nil message.
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index goodsName on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_goodsDesc(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            string ret = o.goodsDesc;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index goodsDesc on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_extrasParams(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            string ret = o.extrasParams;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index extrasParams on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_quantifier(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            string ret = o.quantifier;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index quantifier on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_cpOrderID(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            string ret = o.cpOrderID;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index cpOrderID on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_callbackUrl(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            string ret = o.callbackUrl;
            LuaDLL.lua_pushstring(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index callbackUrl on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_price(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            // price is read as a double and pushed with lua_pushnumber, so 9.99 reaches Lua as the
            // same floating-point value.
            double ret = o.price;
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index price on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_amount(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            // amount follows price, a double in both directions, so Lua sees fractional amounts
            // unchanged.
            double ret = o.amount;
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index amount on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_count(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            int ret = o.count;
            // count goes out through lua_pushinteger, so Lua receives an integer, matching the int
            // stored.
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index count on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_goodsID(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            // The value is checked before it is assigned, so a failed CheckString leaves goodsID
            // unchanged.
            string arg0 = ToLua.CheckString(L, 2);
            o.goodsID = arg0;
            return 0;
        }
        catch (Exception e) {
            // The nil message depends only on whether slot 1 was null; any exception on a valid
            // object passes on its own message.
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index goodsID on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_goodsName(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            string arg0 = ToLua.CheckString(L, 2);
            o.goodsName = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index goodsName on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_goodsDesc(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            // Each of the seven string setters repeats this check-then-assign shape, so a change
            // to how strings are checked must be made in all of them.
            string arg0 = ToLua.CheckString(L, 2);
            o.goodsDesc = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index goodsDesc on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_extrasParams(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            // extrasParams is stored as whatever string Lua passes; nothing here checks its format
            // or length.
            string arg0 = ToLua.CheckString(L, 2);
            o.extrasParams = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index extrasParams on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_quantifier(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            // quantifier is a string here, not a number, unlike count.
            string arg0 = ToLua.CheckString(L, 2);
            o.quantifier = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index quantifier on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_cpOrderID(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            // Nothing here rejects empty text or a repeated cpOrderID; the value is assigned as
            // given.
            string arg0 = ToLua.CheckString(L, 2);
            o.cpOrderID = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index cpOrderID on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_callbackUrl(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            // callbackUrl is stored as plain text; no URL parsing happens in this setter.
            string arg0 = ToLua.CheckString(L, 2);
            o.callbackUrl = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index callbackUrl on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_price(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            // luaL_checknumber accepts any Lua number, so price keeps fractions such as 9.99
            // without rounding.
            double arg0 = LuaDLL.luaL_checknumber(L, 2);
            o.price = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index price on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_amount(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            // amount takes the same double path as price, with no range check, so a negative or
            // zero amount is stored as given.
            double arg0 = LuaDLL.luaL_checknumber(L, 2);
            o.amount = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index amount on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_count(IntPtr L) {
        object obj = null;

        try {
            obj = ToLua.ToObject(L, 1);
            OrderInfo o = (OrderInfo)obj;
            // The double is cast to int, truncating toward zero: 2.9 becomes 2 and -1.5 becomes
            // -1, so a fractional count loses its fraction.
            int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
            // No lower bound is applied, so a count of 0 or less is stored unchanged.
            o.count = arg0;
            return 0;
        }
        catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index count on a nil value" : e.Message);
        }
    }
}
