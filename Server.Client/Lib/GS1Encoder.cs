/*
 * Bridges C# calls to a JavaScript encoder object through JS interop, each method forwarding its
 * arguments to a like-named method on the reference Init creates. TryParse chains these calls,
 * trying the input as a data string and then as an AI data string, and returns the first non-empty
 * HRI array.
 */
using System;
using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace Server.Client.Lib;

/// <summary>
/// Wraps a JS encoder object; Init must finish before any other call, or the object reference is
/// still null.
/// </summary>
public class GS1Encoder
{
    private IJSRuntime _jsRuntime;
    private IJSObjectReference _jsGS1Encoder;

    public GS1Encoder(IJSRuntime JSRuntime)
    {
        _jsRuntime = JSRuntime;
    }

    public async Task Init()
    {
        _jsGS1Encoder = await _jsRuntime.InvokeAsync<IJSObjectReference>("GS1Module.createEncoder");
        await _jsGS1Encoder.InvokeVoidAsync("init");
        // Validation 1 is switched off right after init, so every later parse runs without it.
        await SetValidationEnabled(1, false);
    }

    public async Task SetValidationEnabled(int validation, bool enabled)
    {
        await _jsGS1Encoder.InvokeVoidAsync("setValidationEnabled", validation, enabled);
    }

    public async Task SetDataStr(string dataStr)
    {
        await _jsGS1Encoder.InvokeVoidAsync("setDataStr", dataStr);
    }

    public async Task<bool> TrySetDataStr(string dataStr)
    {
        return await _jsGS1Encoder.InvokeAsync<bool>("trySetDataStr", dataStr);
    }

    public async Task SetAiDataStr(string aiDataStr)
    {
        await _jsGS1Encoder.InvokeVoidAsync("setAiDataStr", aiDataStr);
    }

    public async Task<bool> TrySetAiDataStr(string dataStr)
    {
        return await _jsGS1Encoder.InvokeAsync<bool>("trySetAiDataStr", dataStr);
    }

    public async Task<string[]> GetHRI()
    {
        return await _jsGS1Encoder.InvokeAsync<string[]>("getHRI");
    }

    public async Task<string[]> TryParse(string str)
    {
        var text = str;

        if (!str.StartsWith("http", StringComparison.OrdinalIgnoreCase))
        {
            text = "^" + str.Replace("^", string.Empty).Replace('\u001D', '^');
        }

        // The fallback strips both carets and 0x1D characters, and is built from the raw input
        // even for http strings.
        var aiDataStr = str.Replace("^", string.Empty).Replace("\u001D", string.Empty);

        // A successful set whose HRI is empty still falls through to the next attempt.
        if (await TrySetDataStr(text))
        {
            var hri = await GetHRI();
            if (hri.Any()) return hri;
        }

        if (await TrySetAiDataStr(aiDataStr))
        {
            var hri = await GetHRI();
            if (hri.Any()) return hri;
        }

        // Returns an empty array, not null, when neither attempt yields HRI.
        return [];
    }
}
