// Stand-in for the GS1 Barcode Syntax Engine's JS encoder (gs1/gs1-syntax-engine, not served here).
// It offers only the members Server.Client's Lib/GS1Encoder.cs calls, and parses GS1 element
// strings itself for the AIs the terminal reads: 00, 01, 02, 10, 11, 13, 15, 17, 30 and 37.
//   setDataStr("^0105601234567890^10LOT1")  "^" is FNC1: first in the string it marks GS1 data, later
//                                            it (or GS, \u001D) ends a variable-length field; text not
//                                            starting with "^" is plain data with no AIs
//   setAiDataStr("(01)05601234567890(10)LOT1")  bracketed AI syntax
//   getHRI() -> ["(01) 05601234567890", "(10) LOT1"]
// Check digits, dates and character sets are checked; validation 1 (requisite AIs: 02 needs 37,
// 37 needs 02, 10/11/13/15/17/30 need 01 or 02) is on after init(). GS1 Digital Link URIs are not
// parsed by this stand-in: setDataStr throws on them.
(function () {
    // fixed: exact length of a predefined-length AI; max: longest value of a variable-length one
    const AIS = {
        '00': { fixed: 18, type: 'check' },
        '01': { fixed: 14, type: 'check' },
        '02': { fixed: 14, type: 'check' },
        '10': { max: 20, type: 'x' },
        '11': { fixed: 6, type: 'date' },
        '13': { fixed: 6, type: 'date' },
        '15': { fixed: 6, type: 'date' },
        '17': { fixed: 6, type: 'date' },
        '30': { max: 8, type: 'n' },
        '37': { max: 8, type: 'n' }
    };
    const REQUISITES = {
        '02': ['37'], '37': ['02'],
        '10': ['01', '02'], '11': ['01', '02'], '13': ['01', '02'], '15': ['01', '02'], '17': ['01', '02'], '30': ['01', '02']
    };
    const REQUISITE_AIS = 1;

    function checkDigitOk(digits) {
        let sum = 0;
        for (let i = digits.length - 2, weight = 3; i >= 0; i--, weight = 4 - weight) {
            sum += Number(digits[i]) * weight;
        }
        return (10 - sum % 10) % 10 === Number(digits[digits.length - 1]);
    }

    function checkValue(ai, value) {
        const spec = AIS[ai];
        if (!spec) throw new Error(`Unknown AI (${ai})`);
        if (spec.fixed ? value.length !== spec.fixed : value.length < 1 || value.length > spec.max)
            throw new Error(`AI (${ai}): wrong length`);
        if (spec.type === 'x') {
            // GS1 AI encodable character set 82
            if (!/^[!"%-?A-Z_a-z]+$/.test(value)) throw new Error(`AI (${ai}): invalid character`);
            return;
        }
        if (!/^[0-9]+$/.test(value)) throw new Error(`AI (${ai}): not numeric`);
        if (spec.type === 'check' && !checkDigitOk(value)) throw new Error(`AI (${ai}): incorrect check digit`);
        if (spec.type === 'date') {
            const year = 2000 + Number(value.substring(0, 2));
            const month = Number(value.substring(2, 4));
            const day = Number(value.substring(4, 6));
            // a day of 00 stands for the month's last day
            if (month < 1 || month > 12 || day > new Date(year, month, 0).getDate())
                throw new Error(`AI (${ai}): invalid date`);
        }
    }

    // "0105601234567890^10LOT1": the element string after its leading FNC1
    function parseElementString(data) {
        const elements = [];
        let i = 0;
        while (i < data.length) {
            if (data[i] === '^' || data[i] === '\u001d') { i++; continue; }
            const ai = data.substring(i, i + 2);
            const spec = AIS[ai];
            if (!spec) throw new Error(`Unknown AI (${ai})`);
            i += 2;
            const separator = data.slice(i).search(/[\^\u001d]/);
            const end = spec.fixed ? i + spec.fixed : separator < 0 ? data.length : i + separator;
            elements.push([ai, data.substring(i, end)]);
            i = end;
        }
        return elements;
    }

    // "(01)05601234567890(10)LOT1"
    function parseBracketed(aiData) {
        const elements = [];
        const re = /\((\d{2,4})\)([^(]*)/y;
        let match;
        while (re.lastIndex < aiData.length && (match = re.exec(aiData)) !== null) {
            elements.push([match[1], match[2]]);
        }
        if (elements.length === 0 || re.lastIndex !== aiData.length) throw new Error('AI data is not in bracketed AI syntax');
        return elements;
    }

    function createEncoder() {
        let validations = {};
        let hri = [];

        function accept(elements, label) {
            if (elements.length === 0) throw new Error(`${label}: no AI`);
            elements.forEach(([ai, value]) => checkValue(ai, value));
            if (validations[REQUISITE_AIS]) {
                const present = new Set(elements.map(([ai]) => ai));
                for (const ai of present) {
                    const needs = REQUISITES[ai];
                    if (needs && !needs.some(n => present.has(n)))
                        throw new Error(`Required AIs for AI (${ai}) are not satisfied: ${needs.join(' or ')}`);
                }
            }
            hri = elements.map(([ai, value]) => `(${ai}) ${value}`);
        }

        const encoder = {
            init() {
                validations = { [REQUISITE_AIS]: true };
                hri = [];
            },
            setValidationEnabled(validation, enabled) {
                validations[validation] = enabled;
            },
            setDataStr(dataStr) {
                if (/^https?:\/\//i.test(dataStr)) throw new Error('GS1 Digital Link URIs are not parsed by this stand-in');
                if (!dataStr.startsWith('^')) {
                    // plain (non-GS1) data: accepted, with no AIs to show
                    hri = [];
                    return;
                }
                accept(parseElementString(dataStr.substring(1)), 'Data');
            },
            trySetDataStr(dataStr) {
                try { encoder.setDataStr(dataStr); return true; } catch { hri = []; return false; }
            },
            setAiDataStr(aiDataStr) {
                accept(parseBracketed(aiDataStr), 'AI data');
            },
            trySetAiDataStr(aiDataStr) {
                try { encoder.setAiDataStr(aiDataStr); return true; } catch { hri = []; return false; }
            },
            getHRI() {
                return hri.slice();
            }
        };
        return encoder;
    }

    window.GS1Module = { createEncoder };
})();
