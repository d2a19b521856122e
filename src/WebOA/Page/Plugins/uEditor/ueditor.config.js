// Stand-in for the rich-text editor (not the real one): the editor is a plain textarea.
window.UEDITOR_CONFIG = {};
