// Functions that product expressions call by name. Angles are in degrees.
function ceiling(value) { return Math.ceil(value); }
function floor(value) { return Math.floor(value); }
function sqrt(value) { return Math.sqrt(value); }
function atan2(y, x) { return Math.atan2(y, x) * 180 / Math.PI; }
