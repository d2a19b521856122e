// WebOA: element helpers the pages call
HTMLElement.prototype.move = function (top, left) { this.style.position = 'absolute'; this.style.top = top + 'px'; this.style.left = left + 'px'; return this; };
HTMLElement.prototype.resize = function (width, height) { if (width) this.style.width = width + 'px'; if (height) this.style.height = height + 'px'; return this; };
