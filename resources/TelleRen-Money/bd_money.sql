CREATE TABLE IF NOT EXISTS `bd_money` (
  `id` INT NOT NULL AUTO_INCREMENT,
  `characterId` INT NOT NULL DEFAULT -1,
  `steam` VARCHAR(100) NOT NULL,
  `discord` VARCHAR(100) NULL,
  `bank` DOUBLE NOT NULL DEFAULT 0,
  `cash` DOUBLE NOT NULL DEFAULT 0,
  `dirty` DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (`id`),
  KEY `steam` (`steam`),
  KEY `discord` (`discord`)
);
