// The scan terminal's browser side, called from MainLayout (globalKeyListener.init) and the pages
// (playAudio).
(function () {
    // A wedge scanner types a whole code in well under this; a longer pause starts a new code.
    const SCAN_KEY_GAP_MS = 1000;

    function isTypingTarget(target) {
        return target instanceof HTMLElement && (target.isContentEditable || target.closest('input, textarea, select') !== null);
    }

    window.globalKeyListener = {
        // dotNetRef: MainLayout's DotNetObjectReference, with the JSInvokable OnGlobalEnter,
        // OnGlobalPaste, OnAppMinimized and OnAppActivated.
        init(dotNetRef) {
            let buffer = '';
            let lastKeyAt = 0;

            // Keys typed into fields stay there (the pages handle their own inputs).
            document.addEventListener('keydown', e => {
                if (isTypingTarget(e.target)) return;

                const now = Date.now();
                if (now - lastKeyAt > SCAN_KEY_GAP_MS) buffer = '';
                lastKeyAt = now;

                if (e.key === 'Enter') {
                    const text = buffer;
                    buffer = '';
                    if (text.length > 0) dotNetRef.invokeMethodAsync('OnGlobalEnter', text);
                    return;
                }
                // GS (group separator) comes as its own character or as Ctrl+]
                if (e.ctrlKey && (e.key === ']' || e.code === 'BracketRight')) {
                    buffer += '\u001D';
                    return;
                }
                if (e.ctrlKey || e.altKey || e.metaKey) return;
                if (e.key.length === 1) buffer += e.key;
            });

            document.addEventListener('paste', e => {
                if (isTypingTarget(e.target)) return;
                const text = (e.clipboardData || window.clipboardData).getData('text');
                if (text) dotNetRef.invokeMethodAsync('OnGlobalPaste', text);
            });

            document.addEventListener('visibilitychange', () => {
                dotNetRef.invokeMethodAsync(document.hidden ? 'OnAppMinimized' : 'OnAppActivated');
            });
        }
    };

    // url is relative to <base href>, e.g. "audio/ping-82822.mp3"
    window.playAudio = function (url) {
        new Audio(url).play().catch(err => console.warn('playAudio', url, err));
    };
})();
